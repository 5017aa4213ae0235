/*
 * Accept step of buying an animal, showing the farm's first cost entry with a buy button and a
 * cancel button. Buy notifies the shared observer, then asks AnimalCmds to buy an animal for the
 * farm, passing this view's RectTransform. Cancel only notifies the observer.
 */
using Brirerix.controller.farms;
using Brirerix.gui.comp.animal;
using Brirerix.gui.utils;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.modules.storage.model;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.animal
{
    internal class UiAnimalSlotBuyAccept : UiMediatorComposite<AnimalSlotViewDataProvider, CompAnimalSlotBuyAccept>
    {
        [Inject]
        public AnimalCmds AnimalCmds;
        [Inject]
        public AnimalDataProvider AnimalDataProvider;
        [Inject]
        public UIBuilder UIBuilder;
        
        public AnimalBuyObserver Observer;

        private UiItemPoint _cost;

        protected override void init()
        {
            base.init();

            _cost = UIBuilder.BuildItemPoint(View.Cost, this);

            View.Txt.SetTextLink("WindowAnimal.BtnBuy");
        }

        protected override void enable()
        {
            base.enable();
            View.Btn.Click.add(_clicked);
            View.Btn.SetObjectKey(UILinks.ANIMAL_BUY_ACCEPT_BTN);
            View.BtnCancel.Click.add(_cancel);
        }

        void _clicked(PointerEventData pointerEventData)
        {
            if (Data == null)
                return;
            // The observer is told first, so the parent slot is switched back to its normal view
            // before the buy command runs.
            Observer.ConfirmBuyDispatch();
            AnimalCmds.BuyAnimal(Data.FarmModel.Uid, gameObject.transform as RectTransform);
        }

        protected override void disable()
        {
            View.Btn.Click.remove(_clicked);
            View.BtnCancel.Click.remove(_cancel);
            base.disable();
        }

        void _cancel(PointerEventData pointerEventData)
        {
            if (Observer == null) return;
            Observer.CancelBuyDispatch();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            if (Data != null)
            {
                var cost = AnimalDataProvider.GetAnimalCost(Data.FarmModel);
                // Only the first cost entry is shown, and a null or empty cost list shows none.
                _cost.Data = cost != null && cost.Count > 0? cost[0]: null;
                // The click sound follows the currency: diamond costs get the diamond sound and
                // other costs the coin sound.
                View.Btn.SoundKey = ResID.isDiamonds(_cost.Data) ? "btn_diamonds" : "btn_coins";
            }
            else
            {
                _cost.Data = null;
            }
        }
    }
}
