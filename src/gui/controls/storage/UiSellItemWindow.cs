/*
 * Window for selling part of a stored item whose type is given as Data. The amount starts at half
 * the stored count rounded up, and the tweener's left and right buttons change it within 1 to the
 * stored count. Each change recomputes the price as the first market cost times the amount, then
 * refreshes the greying and interactivity of both arrows. Selling sends the amount and the sell
 * button's position to the resource commands and closes the window.
 */
using System;
using Brirerix.gui.behaviours;
using Brirerix.gui.comp.storage;
using Brirerix.items;
using Brirerix.modules.resource;
using Brirerix.modules.profileOptions;
using Brirerix.model.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.gui.controls.storage
{
    public class UiSellItemWindow : UiRootMediator<ItemPoint, CompSellItemWindow>
    {
        [Inject] public ResourceProxy ResourceProxy;
        [Inject] public IResourceCmds ResourceCmds;
        [Inject] public ProfileOptions ProfileOptions;
        [Inject] public IItemInfoProvider ItemInfoProvider;

        private UiItemPoint _good;
        private UiItemPoint _btnSell;

        /// <summary>
        /// _selling holds the chosen amount. _cost is the displayed price, whose count is rewritten
        /// from the unit price in _costCount.
        /// </summary>
        private ItemPoint _selling;
        private ItemPoint _cost;
        private int _costCount;

        private UIValueTweener _valueTweener;

        protected override void init()
        {
            base.init();
            _good = UIBuilder.BuildItemPoint(View.Good, this);
            _btnSell = UIBuilder.BuildItemPoint(View.BtnSell, this);

            _valueTweener = new UIValueTweener(View.LeftBtn, View.RightBtn);
            AddBehavior(_valueTweener);
            View.BtnTxt.SetTextLink("WindowStorage.BtnSell", "UI");

            // Marks the window as viewed the first time it is built.
            if (!ProfileOptions.sellItemWindowViewed.isTrue())
            {
                ProfileOptions.sellItemWindowViewed.change(true);
            }
        }

        public override void dataChanged()
        {
            base.dataChanged();

            var count = ResourceProxy.RealStore.GetCount(Data);
            // Example: 5 stored gives Ceiling(2.5) = 3, and 1 stored gives 1.
            _selling = Data.cloneItem(
                (int) Math.Ceiling(count/2d)
            );
            
            var infoData = ItemInfoProvider.getInfo(Data, true);
            var costs = infoData.GetCosts("market");
            // An item with no market cost leaves _cost null, so the sell button then gets null
            // data.
            _cost = costs != null && costs.Count > 0
                ? costs[0].cloneItem()
                : null;

            if (_cost != null)
            {
                // The unit price is kept separately because update overwrites _cost.count with the
                // total.
                _costCount = _cost.count;
            }
            View.TxtName.Data = infoData.NameLink;

            // The tweener starts at the initial amount and stays between 1 and the stored count.
            _valueTweener.Update(_selling.count, 1, count);
            update();
        }

        private void update()
        {
            _good.Data = _selling;
            if (_cost != null)
            {
                // Example: a unit price of 4 with 3 selected shows 12.
                _cost.count = _costCount*_selling.count;
            }
            _btnSell.Data = _cost;

            var leftOk = _selling.count > 1;
            var rightOk = _selling.count < ResourceProxy.RealStore.GetCount(Data);
            // Each arrow is greyed when it can no longer move the amount, for example the left
            // arrow at 1.
            View.RightBtn.CanvasMaterialEnabled(!rightOk);
            View.LeftBtn.CanvasMaterialEnabled(!leftOk);

            updateButtonsInteractable();
        }

        private void updateButtonsInteractable()
        {
            var leftOk = _selling.count > 1;
            var rightOk = _selling.count < ResourceProxy.RealStore.GetCount(Data);

            // Interactivity is left unchanged while an arrow is held; the LeftButtonOut and
            // RightButtonOut handlers run this check again when they fire.
            if (!_valueTweener.RightButtonPressed)
                View.RightBtn.interactable = rightOk;
            if (!_valueTweener.LeftButtonPressed)
                View.LeftBtn.interactable = leftOk;
        }

        protected override void enable()
        {
            base.enable();
            _btnSell.View.Btn.Click.add(sellClicked);
            _valueTweener.UpdateSgn.add(updateCount);
            _valueTweener.LeftButtonOut.add(updateButtonsInteractable);
            _valueTweener.RightButtonOut.add(updateButtonsInteractable);
        }

        private void updateCount(int count)
        {
            // The tweener's value becomes the amount to sell, and update then recomputes the price
            // and the arrow state from it.
            _selling.count = count;
            update();
        }

        private void sellClicked(UnityEngine.EventSystems.PointerEventData obj)
        {
            ResourceCmds.Sell(_selling, _btnSell.gameObject.transform.position);
            Close();
        }

        protected override void disable()
        {
            _valueTweener.UpdateSgn.remove(updateCount);
            _btnSell.View.Btn.Click.remove(sellClicked);
            _valueTweener.LeftButtonOut.remove(updateButtonsInteractable);
            _valueTweener.RightButtonOut.remove(updateButtonsInteractable);
            base.disable();
        }
    }
}
