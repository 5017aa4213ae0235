/*
 * Shows a one-button alarm window explaining why in-app purchasing is unavailable. Init picks the
 * description from PayProxy.IapInitError: PurchasingUnavailable and AppNotKnown get their own
 * texts, and every other reason keeps the default no-products text. execute opens the window with
 * that description plus the shared IAP error header and OK button.
 */
using Brirerix.gui.core;
using Brirerix.gui.controls;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Glib.utils.commands;
using Brirerix.gui.utils;

namespace Brirerix.controller.pay
{
    public class CmdPayShowAlarm : Command
    {
        [Mivotix.Di.Inject] public IUIRootManager ui;
        [Mivotix.Di.Inject] public UIDataUtils UIDataUtils;
        [Mivotix.Di.Inject] public PayProxy PayProxy;

        /// <summary>
        /// This default is used when Init is skipped or when the error reason matches neither case.
        /// </summary>
        private TextData descriptionTextData = AlarmWindowData.IapErrorNoProductsAvailableDescription;

        public CmdPayShowAlarm()
        {
        }

        public ICommand Init()
        {   
            switch (PayProxy.IapInitError)
            {
                case UnityEngine.Purchasing.InitializationFailureReason.PurchasingUnavailable: 
                    descriptionTextData = AlarmWindowData.IapErrorPurchasingUnavailableDescription;
                    break;
                case UnityEngine.Purchasing.InitializationFailureReason.AppNotKnown: 
                    descriptionTextData = AlarmWindowData.IapErrorAppNotKnownDescription;
                    break;
            }
            return this;
        }

        public override void execute()
        {
            UIRootData rootData = UIDataUtils.AlarmWindowOneBtnData();
            rootData.Data = new AlarmWindowData()
            {
                Description = descriptionTextData,
                Header = AlarmWindowData.IapErrorHeader,
                BtnOk = AlarmWindowData.IapErrorBtnOk
            };
            ui.Open(rootData);
        }
        

    }
}
