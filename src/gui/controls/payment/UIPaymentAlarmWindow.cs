/*
 * Alarm window for payments that hides its cancel button after base initialization.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Brirerix.gui.controls.payment
{
    public class UIPaymentAlarmWindow : UiAlarmWindow
    {
        public UIPaymentAlarmWindow() : base()
        {

        }


        protected override void init()
        {
            base.init();
            View.Cancel.gameObject.SetActive(false);
        }
    }
}
