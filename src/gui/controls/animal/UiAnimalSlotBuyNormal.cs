/*
 * Initial buy button of an empty animal slot. A click tells the shared observer to start the
 * purchase, and the parent slot answers by opening the accept view. With no observer set, the
 * click does nothing.
 */
using Brirerix.gui.comp.animal;

using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.animal
{
    internal class UiAnimalSlotBuyNormal : UiMediatorComposite<AnimalSlotViewDataProvider, CompAnimalSlotBuyNormal>
    {
        public AnimalBuyObserver Observer;

        protected override void enable()
        {
            base.enable();
            View.Btn.Click.add(_clicked);
            View.Btn.SetObjectKey(UILinks.ANIMAL_BUY_INIT_BTN);
        }

        void _clicked(PointerEventData pointerEventData)
        {
            if (Observer == null) return;
            Observer.StartBuyDispatch();
        }

        protected override void disable()
        {
            View.Btn.Click.remove(_clicked);
            base.disable();
        }
    }
}
