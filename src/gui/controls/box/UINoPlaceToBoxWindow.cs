/*
 * Shows a window for a balancer model's uncollected final award, with that award's box icon, a
 * skip button set up from the box info, and a continue button that only closes. init localizes the
 * static texts and builds the skip button once. enable and disable attach and detach both click
 * handlers in mirrored order. dataChanged picks the award index and configures the button and
 * icon. A buy click sends that same index to ForceCollectAward and then closes.
 */
using Brirerix.controller.balancer;
using Brirerix.gui.comp.box.boxes;
using Brirerix.gui.controls.btns;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.items;
using Brirerix.model.provider;
using Di = Mivotix.Di;

namespace Brirerix.gui.controls.box
{
    public class UINoPlaceToBoxWindow: UiRootMediator<model.balancer.BalancerModel, CompWindowNoPlaceToBox>
    {
        [Di.Inject]
        public IBalancerCmds BalancerCmds;
        
        [Di.Inject]
        public IItemInfoProvider ItemInfoProvider;
        
        [Di.Inject]
        public IUIRootManager UIRootManager;
        
        private UiSkipBtn _btnBuy;
        /// <summary>
        /// Award index chosen in dataChanged and reused by the buy click. It keeps its previous
        /// value (0 before any data) when dataChanged returns early.
        /// </summary>
        private int _index;

        protected override void init()
        {
            base.init();
            
            View.TxtHead.SetTextLink("WindowBalancer.NoPlace.Head", "UI");
            View.Description.SetTextLink("WindowBalancer.NoPlace.Descr", "UI");
            View.Continue.GetText.SetTextLink("WindowBalancer.NoPlace.Continue", "UI");
            View.BtnBuyText.SetTextLink("WindowBalancer.NoPlace.Buy", "UI");
            
            // The skip button is built once from the view's item point as a child of this
            // mediator, using the CURRENT count format.
            _btnBuy = UIBuilder.BuildSkipBtn(View.ItemPoint, this, ItemPointCountFormat.CURRENT);
        }

        protected override void enable()
        {
            base.enable();

            View.Continue.Click.add(_onContinueClick);
            _btnBuy.Btn.Click.add(_onBuyClick);
        }

        protected override void disable()
        {
            _btnBuy.Btn.Click.remove(_onBuyClick);
            View.Continue.Click.remove(_onContinueClick);

            base.disable();
        }

        private void _onContinueClick(UnityEngine.EventSystems.PointerEventData obj)
        {
            Close();
        }
        
        private void _onBuyClick(UnityEngine.EventSystems.PointerEventData obj)
        {
            // Collects the award at the index last chosen by dataChanged and passes the button's
            // RectTransform with it. The window closes right after the command is issued.
            BalancerCmds.ForceCollectAward(Data.Gid, _index, _btnBuy.gameObject.transform as UnityEngine.RectTransform);
            
            Close();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            
            // With no data, no final awards or no icon view, the button and icon keep whatever
            // they showed before.
            if (Data == null || Data.HasFinalAwards == false || View.Icon == null)
                return;

            _index = Data.NotCollectedFinalAwardIndex;
            
            // A negative index means there is no uncollected final award, so nothing is updated.
            if (_index < 0)
                return;

            // Only the award's first item is used to look up the box info that sets up both the
            // skip button and the icon.
            var item = Data.GetFinalAward(_index).FirstItem;
            var itemInfo = ItemInfoProvider.getBoxInfo(item.id);
            _btnBuy.Data = new SkipBtnData{SkipId = itemInfo.SkipId, TimeRemain = itemInfo.Time};
            
            ItemInfoUtils.UpdateImage(View.Icon, itemInfo);
        }
    }
}
