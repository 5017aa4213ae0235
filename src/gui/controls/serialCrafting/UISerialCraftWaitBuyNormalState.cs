/*
 * Forwards clicks on the view's button to the buy observer's Plus signal. The click listener is
 * added when the mediator is enabled and removed when it is disabled, so clicks are only handled
 * while it is active.
 */
using UnityEngine.EventSystems;
using Brirerix.gui.comp.serialCrafting;

namespace Brirerix.gui.controls.serialCrafting
{
    public class UISerialCraftWaitBuyNormalState : UiMediatorComposite<UISerialCraftWaitData, CompSerialCraftWaitBuyPlusState>
    {
        // input param
        public UISerialCraftWaitBuy.BuyObserver Observer;

        public UISerialCraftWaitBuyNormalState() : base()
        {
        }
        //////////////////////////
        // UIElementEventManager
        //////////////////////////
        /// <summary> Called by UIEvents </summary>
        protected override void disable()
        {
            // Removed before base.disable runs, which mirrors the order used in enable.
            View.Btn.Click.remove(OnClicked);
            base.disable();
        }
        /// <summary> Called by UIEvents </summary>
        protected override void enable()
        {
            base.enable();
            // Added only after base.enable has run.
            View.Btn.Click.add(OnClicked);
        }
        private void OnClicked(PointerEventData obj)
        {
            // A click is ignored until both the slot data and the observer have been assigned.
            if (Data != null && Observer != null)
                Observer.Plus.dispatch();
        }
    }
}
