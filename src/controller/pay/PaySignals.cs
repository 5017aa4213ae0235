/*
 * Shared payment events: promises for activation, IAP activation and init, plus int signals keyed
 * by payment uid or bought uid. PaymentTransactionStateChanged carries the payment uid and a
 * numeric transaction state, which the validate and decline commands dispatch as 2, 3, 4 or 5.
 */
using Brirerix.net;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using org.osflash.signals;

namespace Brirerix.controller.pay
{
    public class PaySignals
    {
        public Promise Activate = new Promise();
        public Promise IapActivate = new Promise();
        public Promise Inited = new Promise();
        
        public Signal<int> PayInfoLoaded = new Signal<int>();
        
        /// <summary>
        /// bought UID
        /// </summary>
        public Signal<int> ItemBought = new Signal<int>();
        public Signal<int> StartAction = new Signal<int>();
        public Signal<int> StopAction = new Signal<int>();
        public Signal<int> PaymentWindowSelectTab = new Signal<int>();
        /// <summary>
        /// 1st int - payment uid
        /// 2nd int - transaction state
        /// </summary>
        public Signal<int,int> PaymentTransactionStateChanged = new Signal<int,int>();
    }
}
