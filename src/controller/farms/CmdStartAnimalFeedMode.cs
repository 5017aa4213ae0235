using System.Collections.Generic;
using Brirerix.controller.app;
using Brirerix.controller.utils;
using Brirerix.gameModes;
using Brirerix.inputs;
using Brirerix.model.proxy.farms;
using Mivotix.Di;
using UnityEngine;
using Brirerix.model.provider;
using Brirerix.gui.controls.hints;
using Brirerix.model.proxy.localizeText;
using Glib.utils.commands;

namespace Brirerix.controller.farms
{
    /// <summary>
    /// Drag-to-feed mode: a short tap feeds the first hungry animal, and a drag feeds each hungry
    /// animal the pointer passes over.
    /// </summary>
    public class CmdStartAnimalFeedMode : ICommand, GameModeUiInteraction.IHandler
    {
        [Inject]
        public IGameModeManager GameModeManager;
        [Inject]
        public GameModeSignals GameModeSignals;
        [Inject]
        public AnimalCmds AnimalCmds;
        [Inject]
        public AnimalDataProvider AnimalDataProvider;
        [Inject]
        public DndIconCtrl DndIconCtrl;
        [Inject]
        public AppContext AppContext;

        [Inject]
        public FlyMessageCmds FlyMessageCmds;

        private FarmObjectModel _farmObjectModel;
        private int _pointerId;
        private DndNode<AnimalObjectModel>[] _animalViewNodes;
        List<AnimalObjectModel> _processedModels;
        private float _startTime;
        private bool _startPositionIsSet;
        private Vector2 _startPosition;

        private GameModeUiInteraction.StartDragModeHelper _startDragModeHelper;

        public ICommand Init(FarmObjectModel farmObjectModel, DndNode<AnimalObjectModel>[] animalViewNodes, int pointerId)
        {
            _farmObjectModel = farmObjectModel;
            // A pointer id of -1 is mapped to 0.
            _pointerId = pointerId != -1 ? pointerId : 0;
            _animalViewNodes = animalViewNodes;
            _startDragModeHelper = new GameModeUiInteraction.StartDragModeHelper(GameModeSignals.AnimalFeedStart);
            _processedModels = new List<AnimalObjectModel>(animalViewNodes.Length);
            return this;
        }

        public void execute()
        {
            // The drag icon shows only the first input of the animal's recipe.
            DndIconCtrl.Init(AnimalDataProvider.GetAnimalRecipe(_farmObjectModel.FarmInfo.AnimalId).Input[0], null);
            _startTime = Time.realtimeSinceStartup;
            GameModeManager.Set(GameModeId.UiInteraction, this);
        }

        public int GetPointerId()
        {
            return _pointerId;
        }

        public void SetDraggableUiPosition(Vector2 p)
        {
            DndIconCtrl.Position = p;
        }

        public void OnModeDeactivate()
        {
            DndIconCtrl.Close();
            GameModeSignals.AnimalFeedCancel.dispatch();
        }

        public bool ProcessTouch(TouchData touchData)
        {
            if (!_startPositionIsSet)
            {
                _startPosition = TouchInfo.ScreenToPhysicalPostion(touchData.Position);
                _startPositionIsSet = true;
            }
            _startDragModeHelper.Update(touchData.Position);

            // A tap counts only when the touch ends within PopupIconDndClickTime and moves less
            // than the squared drag threshold.
            if (touchData.Phase == TouchPhase.Ended && Time.realtimeSinceStartup - _startTime < Settings.PopupIconDndClickTime)
            {
                if ((TouchInfo.ScreenToPhysicalPostion(touchData.Position) - _startPosition).sqrMagnitude <
                  AppContext.ZoomSettings.EventSystemPixelDragThresholdSquared)
                {
                    for (int i = 0; i < _animalViewNodes.Length; i++)
                    {
                      var node = _animalViewNodes[i];

                        // Skips locked animals and animals that already hold a recipe.
                        if (node.Model.IsLocked || node.Model.RecipeState != 0)
                        {
                            continue;
                        }
                        AnimalCmds.Feed(node.Model, node.Transform);
                        return true;
                    }
                    return false;
                }
            }
            DndNode<AnimalObjectModel> processedAnimal = null;
            DndNode<AnimalObjectModel> lockAnimal = null;
            for (int i = 0, max = _animalViewNodes.Length; i < max; i++)
            {
                DndNode<AnimalObjectModel> node = _animalViewNodes[i];
                AnimalObjectModel animal = node.Model;
                if (animal.IsLocked || !node.ScreenRect.Contains(touchData.Position))
                {
                    continue;
                }
                lockAnimal = node;
                // Covered but not hungry: remembered only so that a not-hungry message can be
                // shown.
                if (animal.RecipeState != 0)
                {
                    continue;
                }
                processedAnimal = node;
            }
            if (processedAnimal != null)
            {
                _startDragModeHelper.OnStart();
                _processedModels.Add(processedAnimal.Model);
                AnimalCmds.Feed(processedAnimal.Model, processedAnimal.Transform);
            }
            else if (lockAnimal != null && touchData.Phase == TouchPhase.Ended && _processedModels.Contains(lockAnimal.Model) == false)
            {
                FlyMessageCmds.FlyMessage(new TextData { TextLink = "WindowAnimal.AnimalIsNotHungry" });
            }
            // Returns false while dragging, which leaves the mode active for further animals.
            return false;
        }
    }
}
