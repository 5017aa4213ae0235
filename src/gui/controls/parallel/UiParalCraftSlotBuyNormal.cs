/*
 * Plain purchase view for a slot: its button only fires the observer's start-buy signal, which the
 * parent turns into a switch to the confirmation view.
 */
using Brirerix.gui.comp.parallel;
using Brirerix.gui.utils;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.parallel
{
    class UiParalCraftSlotBuyNormal : UiMediatorComposite<ParalCraftSlotViewDataProvider, CompParalCraftSlotBuyNormal>
    {
        [Mivotix.Di.Inject] public Brirerix.model.provider.IItemInfoProvider ItemInfoProvider;
        [Mivotix.Di.Inject] public UIBuilder UIBuilder;
        
        /// <summary>
        /// Shared with the accept view and set by the parent.
        /// </summary>
        public ParalCraftSlotBuyObserver Observer;
        
        protected override void enable()
        {
            base.enable();

            View.Btn.Click.add(_clicked);
        }

        private void _clicked(PointerEventData pointerEventData)
        {
            // Without an observer the click is ignored.
            if (Observer != null)
            {
                Observer.StartBuyDispatch();
            }
        }

        protected override void disable()
        {
            View.Btn.Click.remove(_clicked);
            base.disable();
        }
    }
}
