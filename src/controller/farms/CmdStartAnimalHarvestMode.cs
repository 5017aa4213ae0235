/*
 * Harvests the given animal if it is ready. Then, if any node still holds an unlocked ready
 * animal, it switches the game to UI interaction mode with itself as handler, so later touches can
 * harvest more animals. Init must run first: it supplies the target, the node array and the
 * pointer id, which execute and the handler methods all read. While the mode is active,
 * ProcessTouch harvests the first qualifying animal under the touch and returns true once no
 * harvestable animal remains.
 */
using System;
using Glib.utils.commands;
using Brirerix.controller.utils;
using Brirerix.gameModes;
using Brirerix.inputs;
using Brirerix.model.proxy.farms;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.farms
{
    public class CmdStartAnimalHarvestMode : ICommand, GameModeUiInteraction.IHandler
    {
        [Inject]
        public AnimalCmds AnimalCmds;

        [Inject]
        public AnimalUtils AnimalUtils;

        [Inject]
        public IGameModeManager GameModeManager;

        /// <summary>
        /// Pointer id passed in through Init; GetPointerId reports -1 as 0.
        /// </summary>
        private int _pointerId;
        
        private DndNode<AnimalObjectModel>[] _animalViewNodes;
        private AnimalObjectModel _targetAnimal;

        public ICommand Init(
            AnimalObjectModel targetAnimal, 
            DndNode<AnimalObjectModel>[] animalViewNodes, 
            int pointerId)
        {
            _targetAnimal = targetAnimal;
            _animalViewNodes = animalViewNodes;
            _pointerId = pointerId;
            return this;
        }

        public void execute()
        {
            // The target is harvested without the locked check that HasPosiibleTarget and
            // ProcessTouch apply.
            if (AnimalUtils.IsAnimalReady(_targetAnimal))
            {
                // Stays null when no view node carries the target model, and Harvest then receives
                // a null transform.
                DndNode<AnimalObjectModel> node = null;
                foreach (DndNode<AnimalObjectModel> t in _animalViewNodes)
                {
                    if (t.Model == _targetAnimal)
                    {
                        node = t;
                        break;
                    }
                }
                AnimalCmds.Harvest(_targetAnimal, node?.Transform);
            }

            // Runs after the harvest, so it sees whatever state Harvest left the animals in; when
            // nothing qualifies, the game mode is left unchanged.
            if (!HasPosiibleTarget())
            {
                return;
            }
            GameModeManager.Set(GameModeId.UiInteraction, this);
        }

        /// <summary>
        /// Returns true as soon as one node holds an animal that is non-null, unlocked and ready;
        /// an empty array gives false.
        /// </summary>
        private bool HasPosiibleTarget()
        {
            for (var i = 0; i < _animalViewNodes.Length; i++)
            {
                var node = _animalViewNodes[i];
                var animal = node.Model;
                if (animal == null)
                {
                    continue;
                }

                if (animal.IsLocked)
                {
                    continue;
                }

                if (!AnimalUtils.IsAnimalReady(animal))
                {
                    continue;
                }

                return true;
            }

            return false;
        }

        #region GameModeUiInteraction.IHandler
        /// <summary>
        /// For example, Init with pointer id -1 reports 0, and Init with 2 reports 2.
        /// </summary>
        public int GetPointerId()
        {
            return _pointerId == -1 ? 0 : _pointerId;
        }

        public void SetDraggableUiPosition(Vector2 p)
        {}
        
        public void OnModeDeactivate()
        {}

        /// <summary>
        /// Nodes are checked in array order, and only the first node whose screen rect contains the
        /// touch and whose animal qualifies is harvested. Both after a harvest and after a miss,
        /// the result is true when no harvestable animal remains.
        /// </summary>
        public bool ProcessTouch(TouchData touchData)
        {
            for (var i = 0; i < _animalViewNodes.Length; i++)
            {
                var node = _animalViewNodes[i];
                var animal = node.Model;
                // The rect test comes first, so nodes away from the touch are skipped before their
                // model is examined.
                if (!node.ScreenRect.Contains(touchData.Position))
                {
                    continue;
                }

                if (animal == null)
                {
                    continue;
                }

                if (animal.IsLocked)
                {
                    continue;
                }

                if (!AnimalUtils.IsAnimalReady(animal))
                {
                    continue;
                }
                
                AnimalCmds.Harvest(animal, node.Transform);
                return !HasPosiibleTarget();
            }

            return !HasPosiibleTarget();
        }
        #endregion
    }
}
