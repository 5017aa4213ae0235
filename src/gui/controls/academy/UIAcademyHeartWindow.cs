/*
 * Root window whose data is an int count. It labels its button once on init, and while enabled the
 * button click closes the window. The count is shown only when it is positive.
 */
using Brirerix.gui.comp.academy;
using UnityEngine.EventSystems;

namespace Brirerix.gui.controls.academy
{
    public class UIAcademyHeartWindow : UiRootMediator<int, CompAcademyHeartWindow>
    {
        protected override void init()
        {
            base.init();
            View.Btn.LocalizeText.SetTextLink("WindowAcademyHeart.FinishUpgrade");
        }
        protected override void enable()
        {
            base.enable();
            View.Btn.Click.add(onClick);
            View.Btn.SetObjectKey(UILinks.CARD_HEART_BTN);
        }
        protected override void disable()
        {
            View.Btn.Click.remove(onClick);
            base.disable();
        }
        void onClick(PointerEventData obj)
        {
            Close();
        }
        public override void dataChanged()
        {
            base.dataChanged();
            // A zero or negative count leaves whatever text Count already had.
            if(Data > 0)
            View.Count.SetText(Data.ToString());
        }
    }
}
