/*
 * Handles a declined store purchase identified by its product id. It dispatches transaction state
 * 5 for the payment uid mapped from that id, logs the id, then releases the good that PayProxy
 * holds locked for it.
 */
using Brirerix.model.proxy;
using UnityEngine;

namespace Brirerix.controller.pay
{
    public class CmdPayDeclineGooglePay : global::Glib.utils.commands.Command
    {
        
        [Mivotix.Di.Inject] public PayProxy PayProxy;
        [Mivotix.Di.Inject] public PaySignals PaySignals;
        
        private string _productGoogleId;

        public CmdPayDeclineGooglePay()
        {
            
        }

        public CmdPayDeclineGooglePay Init(string aProductGoogleId)
        {
            _productGoogleId = aProductGoogleId;
            return this;
        }

        public override void execute()
        {
            PaySignals.PaymentTransactionStateChanged.dispatch(PayProxy.GetPaymentUidByGoogleId(_productGoogleId), 5);
            Debug.Log("CmdPayDeclineGooglePay:execute _productGoogleId = " + _productGoogleId);
            PayProxy.UnlockGood(_productGoogleId);
        }
    }
}
