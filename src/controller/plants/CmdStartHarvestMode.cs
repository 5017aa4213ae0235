using System;
using Glib.utils.commands;
using Brirerix.animations.view;
using Brirerix.controller.utils;
using Brirerix.gameModes;
using static Brirerix.gameModes.GameModeUiInteraction;
using Brirerix.gui.controls.hints;
using Brirerix.gui.utils;
using Brirerix.locations;
using Brirerix.model.proxy;
using Brirerix.model.proxy.plant;
using Brirerix.model.proxy.recipes;
using Brirerix.model.provider;
using Brirerix.objects;
using Brirerix.objects.brirerixObject;
using Brirerix.objects.brirerixObject.view;
using Mivotix.Di;
using UnityEngine;
using Object=System.Object;

namespace Brirerix.controller.plants
{
    /// <summary>
    /// Drag mode that harvests every ripe plant of the dragged plant's group that the pointer
    /// passes over.
    /// </summary>
    public class CmdStartHarvestMode : GameModeObjectInteraction.IHandler, ICommand
    {
        [Mivotix.Di.Inject]
        public GameModeSignals GameModeSignals;

        [Mivotix.Di.Inject]
        public PlantCmds PlantCmds;

        [Mivotix.Di.Inject]
        public IGameModeManager GameModeManager;

        [Mivotix.Di.Inject]
        public RecipesProxy RecipesProxy;

        [Mivotix.Di.Inject]
        public StorageProxyProvider StorageProxyProvider;

        [Mivotix.Di.Inject]
        public ILocationModule LocationModule;

        [Mivotix.Di.Inject]
        public DndIconCtrl DndIconCtrl;

        private int _plantGroupId;
        private AssetLink _iconId;
        private int _pointerId;
        private RectTransform _imageTransform;
        private bool _actionPerformed;
        private BrirerixObjectModel _target;
        private BrirerixObjectMediator _targetMediator;
        private PlantObjectModel _currentPlant;
        private StartDragModeHelper _startDragModeHelper;
        private bool _interactionTouchReachedMinimalOffset;
        private float _startTime;

        public ICommand Init(BrirerixObjectModel target, AssetLink iconId, int pointerId, RectTransform imageTransform)
        {
            _plantGroupId = GetTargetGroup(target);
            _target = target;
            _iconId = iconId;
            // A pointer id of -1 is mapped to 0.
            _pointerId = pointerId != -1 ? pointerId : 0;
            _imageTransform = imageTransform;
            _startDragModeHelper = new StartDragModeHelper(GameModeSignals.PlantHarvestModeStart);
            return this;
        }

        /// <summary>
        /// Returns the first of groups 2, 9 or 12 found on the object, or -1 when none match, which
        /// cancels the mode in execute.
        /// </summary>
        private static int GetTargetGroup(BrirerixObjectModel objectModel)
        {
            var groups = objectModel.Info.Groups;
            foreach (var @group in groups)
            {
                if (@group == 2 || @group == 9 || @group == 12)
                {
                    return @group;
                }
            }
            return -1;
        }

        public int GetPointerId()
        {
            return _pointerId;
        }

        public void SetDraggableUiPosition(Vector2 p)
        {
            DndIconCtrl.Position = p;
        }

        public Func<BrirerixObjectModel, bool> GetObjectFilter()
        {
            return FilterFunc;
        }

        private bool FilterFunc(BrirerixObjectModel objectModel)
        {
            return CheckPlantIsReady(objectModel as PlantObjectModel);
        }

        private bool CheckPlantIsReady(PlantObjectModel plant)
        {
            if (plant == null || !plant.Info.HasGroupId(_plantGroupId))
            {
                return false;
            }

            return plant.State == PlantStates.Complete;
        }

        public void OnTouchPositionChange(Vector2 touchPosition)
        {
        	_startDragModeHelper.Update(touchPosition);
        }

        public void ProcessObject(BrirerixObjectMediator mediator)
        {
            // While the start target is still set, only that object can be harvested; other
            // objects are ignored until it is cleared.
            if (_targetMediator != null)
			{
				var hasSameMediator = mediator == _targetMediator;
				if (!hasSameMediator)
				{
					return;
				}
			}

            var plant = mediator.ObjectModel as PlantObjectModel;
            if (plant == null || !CheckPlantIsReady(plant))
            {
                return;
            }

            var recipeModel = RecipesProxy.GetRecipeModel(plant.RecipeUid);
            if (recipeModel == null || recipeModel.State != RecipeStates.Complete)
            {
                return;
            }

            var recipeInfo = RecipesProxy.GetRecipeInfo(recipeModel.RecipeId);
			if (recipeInfo == null)
			{
				return;
			}

            // After the first harvest the target restriction and its outline are dropped, so
            // further plants can be reached.
            if (_targetMediator != null)
			{
				_targetMediator.OutlineEffect = null;
				_targetMediator = null;
			}

			// Space is measured before harvesting; with too little room the mode is closed after
			// this one harvest.
			var hasToFewSpace = StorageProxyProvider.HasCantToAddItem(recipeInfo.Output) != null;

            _startDragModeHelper.OnStart();
            GameModeSignals.PlantHarvestModeActionPerformed.dispatch();
            PlantCmds.Harvest(plant);
            _actionPerformed = true;
            _currentPlant = plant;
            // The mode also ends when no other ready plant is left; the plant just harvested is
            // excluded because its state has not changed yet.
            if (hasToFewSpace || LocationModule.Current.GetObject(IsPlantReadyObject) == null)
            {
                GameModeManager.Set(GameModeId.Main);
            }
        }

        /// <summary>
        /// Excludes _currentPlant, whose state still reads Complete right after harvest.
        /// </summary>
        private bool IsPlantReadyObject(BrirerixObjectModel objectModel)
        {
            if (objectModel == _currentPlant)
            {
                return false;
            }
            var plant = objectModel as PlantObjectModel;
            if (plant == null)
            {
                return false;
            }
            return CheckPlantIsReady(plant);
        }

        public void execute()
        {
            if (_plantGroupId == -1)
            {
                GameModeSignals.PlantHarvestModeCancel.dispatch();
                return;
            }
            _targetMediator = LocationModule.Current.GetMediator(_target.Uid);
            if (_targetMediator != null)
            {
                _targetMediator.OutlineEffect = OutlineEffect.Default;
            }
            DndIconCtrl.Init(_iconId);
			// A touch that never moves far enough counts as a tap in OnModeDeactivate.
			GameModeSignals.InteractionTouchReachedMinimalOffset.add(onInteractionTouchReachedMinimalOffset);
			_startTime = Time.realtimeSinceStartup;
            GameModeManager.Set(GameModeId.ObjectInteraction, this);
        }

		private void onInteractionTouchReachedMinimalOffset()
		{
			_interactionTouchReachedMinimalOffset = true;
		}

        public void OnModeDeactivate()
        {
            if (_targetMediator != null)
            {
                var plant = _targetMediator.ObjectModel as PlantObjectModel;
                // A quick tap on the start plant without dragging still harvests it; a call that
                // turns out invalid is rejected by the harvest command itself.
                if (plant != null && !_interactionTouchReachedMinimalOffset
						&& Time.realtimeSinceStartup - _startTime < Settings.PopupIconDndClickTime)
                {
                    GameModeSignals.PlantHarvestModeActionPerformed.dispatch();
                    PlantCmds.Harvest(plant);
                    _actionPerformed = true;
                }
                _targetMediator.OutlineEffect = null;
            }
            _targetMediator = null;
            GameModeSignals.InteractionTouchReachedMinimalOffset.remove(onInteractionTouchReachedMinimalOffset);
            DndIconCtrl.Close(false);
            // Cancel is sent only when nothing was harvested in this mode.
            if (!_actionPerformed)
            {
                GameModeSignals.PlantHarvestModeCancel.dispatch();
            }
        }
    }
}
