/*
 * Order sub-view for a selected slot that is waiting to be loaded. It shows the slot's target item
 * with its counts and the list of awards that item grants, and sends the load command when the
 * load button is pressed. init builds the item point and the award list and sets the text keys.
 * dataChanged fills both from the slot target. Button and resource-signal handlers exist only
 * between enable and disable.
 */
using Brirerix.controller.balancer;
using Brirerix.gui.comp.balancer;
using Brirerix.gui.comp.list;
using Brirerix.gui.controls.lists;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.modules.resource;
using Mivotix.Di;
using UIWidgets;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.balancer
{
    public class UiBalancerSelectedInfoOrder : UiMediatorComposite<BalancerSlotViewModel, CompBalancerSelectedInfo_Order>
    {
        [Inject]
        public ItemAwardUtils ItemAwardUtils;

        [Inject]
        public IBalancerCmds Cmds;

        [Inject]
        public UIBuilder UIBuilder;

        [Inject]
        public ResourceSignals signals;

        UiItemPoint _itemPoint;

        UiUiListItemPoint<CompSimpleList> _awardUiUiList;

        protected override void init()
        {
            base.init();
            _itemPoint = UIBuilder.BuildItemPoint(View.ItemPoint, this);
            _itemPoint.CountFormat = ItemPointCountFormat.ON_STORAGE_AND_CURRENT;

            View.BtnHelp.LocalizeText.SetTextLink("WindowBalancer.SelectedOrder.BtnHelp");
            View.BtnLoad.LocalizeText.SetTextLink("WindowBalancer.SelectedOrder.BtnLoad");

            // The help button is hidden, and its click handler does nothing.
            View.BtnHelp.gameObject.SetActive(false);

            _awardUiUiList = injector.InstantiateUnmapped<UiUiListItemPoint<CompSimpleList>>();
            _awardUiUiList.Initialize(View.Awards);
            
            AddChild(_awardUiUiList);

            View.TxtAward.SetTextLink("WindowBalancer.Award");
        }

        public override void dataChanged()
        {
            base.dataChanged();
            _itemPoint.Data = Data.BalancerSlot.Target;
            // The award list is rebuilt on every data change from the awards for the target item
            // under the "balancer" key.
            _awardUiUiList.Data = new ObservableList<ItemPoint>(
                ItemAwardUtils.getAwards_byItem(Data.BalancerSlot.Target, "balancer"), true);
        }

        protected override void enable()
        {
            base.enable();
            View.BtnHelp.Click.add(onHelpClick);
            View.BtnLoad.Click.add(onLoadClick);
            signals.PROCESS_ITEM.add(onProccessItem);
        }

        protected override void disable()
        {
            View.BtnHelp.Click.remove(onHelpClick);
            View.BtnLoad.Click.remove(onLoadClick);
            signals.PROCESS_ITEM.remove(onProccessItem);
            base.disable();
        }

        /// <summary>
        /// Reacts only to a processed resource of the same item as the slot target, compared
        /// without count. It then reassigns the target so the item point shows the new counts.
        /// </summary>
        void onProccessItem(ItemPoint item)
        {
            if (item.itemEquals(Data.BalancerSlot.Target, checkCount: false))
            {
                _itemPoint.Data = Data.BalancerSlot.Target;
            }
        }

        /// <summary>
        /// The load command receives the balancer gid, the slot index and the slot's rect from the
        /// view model.
        /// </summary>
        void onLoadClick(PointerEventData pointerEventData)
        {
            Cmds.SlotLoad(Data.BalancerGid, Data.slotIndex, slotRect: Data.SlotRect);
        }

        void onHelpClick(PointerEventData pointerEventData)
        {
        }
    }
}
