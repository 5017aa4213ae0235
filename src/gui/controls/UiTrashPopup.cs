/*
 * Popup for a map object whose main module is trash, showing the first input item through an item
 * point. Pressing the item's button hides the icon and starts trash mode through TrashCmds,
 * passing the object, the required input item, the pointer event and the icon's rect. Game mode
 * signals drive it while enabled: a performed action or a touch passing the minimal offset closes
 * it, a cancel shows the icon again, and the start of trash mode closes the item hint. Behaviors
 * built in init keep it over the object and close it on a stage click, a window opening or a map
 * move.
 */
using UnityEngine.EventSystems;
using Brirerix.controller.trash;
using Brirerix.gameModes;
using Brirerix.gameObjs.trash;
using Brirerix.gui.comp;
using Brirerix.gui.utils;
using Brirerix.objects;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.gui.controls
{
    public class UiTrashPopup : UiRootMediator<BrirerixObjectModel, CompDragAndDropPopup>
    {
        [Inject] public GameModeSignals GameModeSignals;
        [Inject] public TrashCmds TrashCmds;
        
        private UiItemPoint _uiItemPoint;
        [Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;
        private Brirerix.gui.behaviours.UIToGameObjectPositionBehavior _mover;
        private Brirerix.gui.behaviours.UIBehaviorCloseByStageClick _b;

        protected override void init()
        {
            base.init();
            _uiItemPoint = UIBuilder.BuildItemPoint(View.ItemPoint, this);
            _uiItemPoint.CountFormat = ItemPointCountFormat.CURRENT_CONTAINS;
            _uiItemPoint.AutoHint = false;
            _mover = UIBehaviorBuilder.BuildUIToGameObjectPositionBehavior(this);
            // Kept so dataChanged can point its object filter at the current model.
            _b = UIBehaviorBuilder.BuildCloseByStageClick(this);
            UIBehaviorBuilder.BuildUIBehaviorCloseByWindowOpen(this);
            UIBehaviorBuilder.BuildCloseByMapMove(this);
        }

        protected override void enable()
        {
            base.enable();
            
            GameModeSignals.TrashModeActionPerformed.add(OnTrashModeActionPerformed);
            GameModeSignals.TrashModeCancel.add(OnTrashModeCancel);
            GameModeSignals.TrashModeStart.add(OnTrashModeStart);
            if(_uiItemPoint.View.Btn != null)
                _uiItemPoint.View.Btn.Down.add(onDown);

            GameModeSignals.InteractionTouchReachedMinimalOffset.add(Close);
            if(_uiItemPoint.View.Btn != null)
                _uiItemPoint.View.Btn.Down.add(onDown);
            SetIconVisible(true);
        }

        private void OnTrashModeStart()
        {
            if(_uiItemPoint != null)
                _uiItemPoint.CloseHint();
        }

        private void OnTrashModeActionPerformed()
        {
            Close();
        }
        
        private void OnTrashModeCancel()
        {
            SetIconVisible(true);
        }

        protected override void disable()
        {
            GameModeSignals.TrashModeActionPerformed.remove(OnTrashModeActionPerformed);
            GameModeSignals.TrashModeCancel.remove(OnTrashModeCancel);
            GameModeSignals.TrashModeStart.remove(OnTrashModeStart);
            GameModeSignals.InteractionTouchReachedMinimalOffset.remove(Close);
            if(_uiItemPoint.View.Btn != null)
                _uiItemPoint.View.Btn.Down.remove(onDown);
            base.disable();
        }
        
        private void onDown(PointerEventData eventData)
        {
            // Returns without hiding the icon when the object is not trash or has no input item.
            var itemPoint = (Data.Info.MainModuleInfo as TrashInfo)?.InputItem;
            if(itemPoint == null)
                return;
            SetIconVisible(false);
            TrashCmds.StartTrashMode(Data, itemPoint, eventData, View?.ItemPoint?.Image.rectTransform);
        }

        private void SetIconVisible(bool value)
        {
            // Compares against activeInHierarchy, so under an inactive parent a request to show
            // still calls SetActive(true).
            if (View != null && View.ItemPoint != null && View.ItemPoint.gameObject.activeInHierarchy != value)
            {
                View.ItemPoint.gameObject.SetActive(value);
            }
        }

        public override void dataChanged()
        {
            base.dataChanged();
            _mover.Model = Data;
            var trashInfo = Data.Info.MainModuleInfo as TrashInfo;
            var inputs = trashInfo?.Input;
            // This is the first input item, or null when the object is not trash or has no input
            // list. A non-null list must have at least one entry.
            _uiItemPoint.Data = inputs?[0];

            if (_uiItemPoint.View.Btn != null)
            {
                _uiItemPoint.View.Btn.SetObjectKey(UILinks.TRASH_HARVEST_BTN);
            }

            Brirerix.gui.behaviours.UIBehaviorCloseByStageClick.UpdateObjectFilter(_b, Data);
        }
    }
}
