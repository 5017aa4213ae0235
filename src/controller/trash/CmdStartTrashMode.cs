/*
 * Starts a drag that uses an input item on one trash object. execute shows the item's icon as a
 * drag icon and puts the game in object interaction mode with this command as handler. The mode
 * then calls back for the pointer id, object filter, icon position and touch updates. Dropping on
 * the target harvests it, either at once or after buying its input. Leaving the mode closes the
 * icon and dispatches a cancel if no action was performed.
 */
using Glib.utils.commands;
using Brirerix.controller.storage;
using Brirerix.controller.utils;
using Brirerix.gameModes;
using static Brirerix.gameModes.GameModeUiInteraction;
using Brirerix.gameObjs.trash;
using Brirerix.gui.controls.hints;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.locations;
using Brirerix.model.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.objects;
using Brirerix.objects.brirerixObject.view;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using Mivotix.Di;

namespace Brirerix.controller.trash
{
    public class CmdStartTrashMode : ICommand, GameModeObjectInteraction.IHandler
    {
        public ICommand Init(
            BrirerixObjectModel targetObject,
            ItemPoint inputItem,
            PointerEventData pointerEventData,
            RectTransform imageTransform)
        {
            // A null item is rejected here because execute needs it to look up the drag icon.
            if (inputItem == null)
            {
                throw new ArgumentException("inputItem null");
            }

            _targetObject = targetObject;
            _inputItem = inputItem;
            _pointerEventData = pointerEventData;
            _imageTransform = imageTransform;

            _startDragModeHelper = new StartDragModeHelper(GameModeSignals.TrashModeStart);

            return this;
        }

        public int GetPointerId()
        {
            int result = _pointerEventData.pointerId;
            // In Unity's event system, -1 is the left mouse button; it is mapped to 0, the id of
            // the first touch.
            return result == -1 ? 0 : result;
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
            // Only the target object passes the filter, and only while it is unlocked;
            // CmdTrashHarvest locks it, so a target being harvested cannot be picked.
            if (objectModel.IsLocked)
            {
                return false;
            }
            return objectModel == _targetObject;
        }

        public void OnTouchPositionChange(Vector2 touchPosition)
        {
            _startDragModeHelper.Update(touchPosition);
        }

        public void ProcessObject(BrirerixObjectMediator mediator)
        {
            BrirerixObjectModel objectModel = mediator.ObjectModel;
            if (objectModel == null)
            {
                return;
            }

            // Objects without trash info are ignored, and the mode stays active.
            TrashInfo trashInfo = objectModel.Info.MainModuleInfo as TrashInfo;
            if (trashInfo == null)
            {
                return;
            }

            _startDragModeHelper.OnStart();

            GameModeSignals.TrashModeActionPerformed.dispatch();
            // Set before the mode switches below, so a later OnModeDeactivate sees the action and
            // sends no cancel.
            _actionPerformed = true;

            if (!trashInfo.HasInput || ResourceProxy.RealStore.check(trashInfo.Input))
            {
                TrashCmds.Harvest(objectModel);
                // The harvest locks the target, so the filter count usually falls to 0 and the
                // game returns to main mode. If the harvest returned before locking, the target
                // still counts and the mode stays.
                if (LocationModule.Current.GetObjectsCount(FilterFunc) == 0)
                {
                    GameModeManager.Set(GameModeId.Main);
                }
            }
            else
            {
                // Remembered so the harvest can run once the purchase completes; the mode is left
                // now rather than after the purchase.
                _delayedHarvetTarget = objectModel;
                ResourceCmds.CheckAndBuy(trashInfo.Input, NERTypes.TRASH(trashInfo.ObjectId), OnBuyResourceComplete);
                GameModeManager.Set(GameModeId.Main);
            }
        }

        private void OnBuyResourceComplete()
        {
            // Harvests the remembered target, then clears it so a repeated callback does nothing.
            if (_delayedHarvetTarget != null)
            {
                TrashCmds.Harvest(_delayedHarvetTarget);
            }
            _delayedHarvetTarget = null;
        }

        public void execute()
        {
            ItemInfo info = ItemInfoProvider.getInfo(_inputItem, true);
            AssetLink icon = info.GetIcon("default");
            DndIconCtrl.Init(icon, (HintData)null);
            GameModeManager.Set(GameModeId.ObjectInteraction, this);

        }

        public void OnModeDeactivate()
        {
            DndIconCtrl.Close(false);
            if (!_actionPerformed)
            {
                GameModeSignals.TrashModeCancel.dispatch();
            }
        }

        [Inject]
        public IItemInfoProvider ItemInfoProvider;

        [Inject]
        public ILocationModule LocationModule;

        [Inject]
        public ResourceProxy ResourceProxy;

        [Inject]
        public IResourceCmds ResourceCmds;

        [Inject]
        public IGameModeManager GameModeManager;

        [Inject]
        public GameModeSignals GameModeSignals;

        [Inject]
        public TrashCmds TrashCmds;

        [Inject]
        public IInjector Injector;

        [Inject]
        public DndIconCtrl DndIconCtrl;

        private PointerEventData _pointerEventData;
        private RectTransform _imageTransform;
        private BrirerixObjectModel _targetObject;
        private ItemPoint _inputItem;
        private bool _actionPerformed;
        private BrirerixObjectModel _delayedHarvetTarget;
        private StartDragModeHelper _startDragModeHelper;
    }
}
