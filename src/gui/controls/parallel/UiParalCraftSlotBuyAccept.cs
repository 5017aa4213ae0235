/*
 * Confirmation view for buying a slot: it shows the slot's price with a buy button and a cancel
 * button. Buy sends BuySlot for the data's craft and index, passing this object's RectTransform.
 * Cancel fires the shared observer's end-buy signal, which the parent uses to return to the normal
 * view. On data change the price is read from the slot group info, and it also picks the button
 * sound.
 */
using Brirerix.controller.parallel;
using Brirerix.gui.comp.parallel;
using Brirerix.gui.utils;
using Brirerix.model.proxy.parallel;
using Brirerix.model.proxy.recipes;
using Brirerix.modules.storage.model;
using UnityEngine;
using UnityEngine.EventSystems;
using Mivotix.Di;
using Object = System.Object;

namespace Brirerix.gui.controls.parallel
{
    class UiParalCraftSlotBuyAccept : UiMediatorComposite<ParalCraftSlotViewDataProvider, CompParalCraftSlotBuyAccept>
    {
        [Inject] public Brirerix.model.provider.IItemInfoProvider ItemInfoProvider;
        [Inject] public ParalCraftCmds ParalCraftCmds;
        [Inject] public ParalCraftProxy ParalCraftProxy;
        [Inject] public UIBuilder UIBuilder;

        /// <summary>
        /// Set by the parent before Initialize; when it is null, cancel does nothing.
        /// </summary>
        public ParalCraftSlotBuyObserver Observer;
        
        private UiItemPoint _cost;
        
        protected override void init()
        {
            base.init();

            _cost = UIBuilder.BuildItemPoint(View.Cost, this);
            View.Txt.SetTextLink("WindowAnimal.BtnBuy", "UI");
        }

        protected override void enable()
        {
            base.enable();

            View.Btn.Click.add(_clicked);
            View.Btn.SetObjectKey(UILinks.ANIMAL_BUY_ACCEPT_BTN);
            View.BtnCancel.Click.add(_cancel);
        }

        private void _clicked(PointerEventData pointerEventData)
        {
            if (Data != null)
            {
                ParalCraftCmds.BuySlot(Data.CraftModel, Data.Index, gameObject.transform as RectTransform);
            }
        }

        protected override void disable()
        {
            View.Btn.Click.remove(_clicked);
            View.BtnCancel.Click.remove(_cancel);
            
            base.disable();
        }
        
        private void _cancel(PointerEventData pointerEventData)
        {
            if (Observer != null)
            {
                Observer.EndBuyDispatch();
            }
        }
        
        public override void dataChanged()
        {
            base.dataChanged();
            if (Data != null)
            {
                var newSlotGroupInfo = ParalCraftProxy.GetSlotsGroupInfo(Data.CraftModel);
                var cost = newSlotGroupInfo.Slots[Data.Index].Cost;
                // Only the first cost entry is shown, so a list of two costs displays just the
                // first; a null or empty list leaves the default item.
                _cost.Data = (cost != null && cost.Count > 0) ? cost[0] : default;
                // Diamond prices get the diamond sound, and any other resource gets the coin
                // sound.
                if (ResID.isDiamonds(_cost.Data))
                {
                    View.Btn.SoundKey = "btn_diamonds";
                }
                else
                {
                    View.Btn.SoundKey = "btn_coins";
                }
            }
            else
            {
                _cost.Data = default;
            }
        }
    }
}
