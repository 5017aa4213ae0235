using System;
using Glib.utils.commands;
using Brirerix.animations.view;
using Brirerix.controller.utils;
using Brirerix.gameModes;
using static Brirerix.gameModes.GameModeUiInteraction;
using Brirerix.locations;
using Brirerix.model.proxy.plant;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using Mivotix.Di;
using UnityEngine;
using Object=System.Object;

namespace Brirerix.controller.plants
{
    /// <summary>
    /// Drag mode that sows the chosen crop on each matching, unlocked field the pointer passes
    /// over.
    /// </summary>
    public class CmdStartPlantMode : GameModeObjectInteraction.IHandler, ICommand
    {
        [Mivotix.Di.Inject]
        public ILocationModule LocationModule;

        [Mivotix.Di.Inject]
        public IGameModeManager GameModeManager;

        [Mivotix.Di.Inject]
        public GameModeSignals GameModeSignals;

        [Mivotix.Di.Inject]
        public PlantCmds PlantCmds;

        [Mivotix.Di.Inject]
        public DndIconCtrl DndIconCtrl;

        private FieldObjectModel _objectModel;
        private BrirerixObjectMediator _objectMediator;
        private FieldCropModel _fieldCropModel;
        private int _fingerId;
        private Vector2 _uiPosition;
        private Vector2 _uiOffset;
        private bool _actionPerformed;
        private bool _outlineAdded;
        private StartDragModeHelper _startDragModeHelper;

        public ICommand Init(FieldObjectModel objectModel, FieldCropModel fieldCropModel, int fingerId, Vector2 uiPosition)
        {
            _objectModel = objectModel;
            _fieldCropModel = fieldCropModel;
            _fingerId = fingerId;
            _uiPosition = uiPosition;
            _startDragModeHelper = new StartDragModeHelper(GameModeSignals.PlantModeStart);
            return this;
        }

        public void SetDraggableUiPosition(Vector2 p)
        {
            DndIconCtrl.Position = p;
        }

        public Func<BrirerixObjectModel, bool> GetObjectFilter()
        {
            return CheckFieldObject;
        }

        private bool CheckFieldObject(BrirerixObjectModel objectModel)
        {
            var field = objectModel as FieldObjectModel;
            // Fields that are locked, including ones being sown, are skipped, and the field must
            // accept this crop's good.
            return field != null && !field.IsLocked && field.FieldInfo.HasGood(_fieldCropModel.GoodInfo.id);
        }

        public int GetPointerId()
        {
            return _fingerId;
        }

        public void OnTouchPositionChange(Vector2 touchPosition)
        {
			_startDragModeHelper.Update(touchPosition);
        }

        public void ProcessObject(BrirerixObjectMediator mediator)
        {
            // While the start field is still set, only that field can be sown; the restriction is
            // cleared after it is sown.
            if (_objectMediator != null)
            {
                var hasSameMediator = mediator == _objectMediator;
                if (!hasSameMediator)
                {
                    return;
                }
            }

            var fieldModel = mediator.ObjectModel as FieldObjectModel;
            if (!CheckFieldObject(fieldModel))
            {
                return;
            }

            if (_objectMediator != null)
            {
                var hasLocalMediator = mediator == _objectMediator;
                if (hasLocalMediator)
                {
                    mediator.OutlineEffect = null;
                    // Returns the field to its normal Z layer along with removing the outline.
                    mediator.IsoObject.LayerZ = mediator.ViewInfo.ZLayer;
                    _objectMediator = null;
                }
            }
            
			GameModeSignals.PlantModeActionPerformed.dispatch(fieldModel, _fieldCropModel);
            PlantCmds.SeedPlant(fieldModel, _fieldCropModel);
            _actionPerformed = true;
            // The mode ends when no field that can take this crop is left.
            if (LocationModule.Current.GetObjectsCount(CheckFieldObject) == 0)
            {
                GameModeManager.Set(GameModeId.Main);
			}
        }

        public void execute()
        {
            CreateView();
            _objectMediator = LocationModule.Current.GetMediator(_objectModel.Uid);
            if (_objectMediator != null && _objectMediator.OutlineEffect == null)
            {
                _objectMediator.OutlineEffect = OutlineEffect.Default;
                _outlineAdded = true;
            }
            GameModeManager.Set(GameModeId.ObjectInteraction, this);
        }

        public void OnModeDeactivate()
        {
            if (_objectMediator != null && _outlineAdded)
            {
                _objectMediator.OutlineEffect = null;
            }
            _objectMediator = null;
            if (!_actionPerformed)
            {
                GameModeSignals.PlantModeCancel.dispatch();
            }
            DndIconCtrl.Close(false);
        }

        private void CreateView()
        {
            // Any icon still open is closed first so one drag icon is shown at a time.
            DndIconCtrl.Close(true);
            DndIconCtrl.Init(_fieldCropModel.RecipeInfo.OutputItem);
            DndIconCtrl.Position = _uiPosition;
        }
    }
}
