/*
 * Ends a sale after the payment records any purchase. Start subscribes to item purchases and
 * checks at once. A positive check locks the state model under a key made of the class name and
 * PaymentUid, and asks the server about the purchase. The reply unlocks the key and stops the
 * action, while stop unsubscribes and unlocks the same key.
 */
#region Using Directives

using System;


using Brirerix.controller.pay;
using Brirerix.model.proxy.payment;
using Brirerix.net.bridge;
using Brirerix.utils;


using Mivotix.Di;

#endregion

namespace Brirerix.controller.saleBeh
{
    public class SaleBehaviorJustOne : SaleBehaviorBase
    {
        #region Injections

        [Inject]
        public INetBridge_Payment Srv;

        [Inject]
        public PaySignals PaySignals;

        [Inject]
        public PayCmds PayCmds;

        #endregion

        #region Init

        public SaleBehaviorJustOne(Int32 paymentUid, model.saleBeh.SaleBehInfoBase info) : base(paymentUid, info)
        { }

        #endregion

        #region Start

        protected override void _start()
        {
            base._start();

            PaySignals.ItemBought.add(onItemBoughted);
            _validate();
        }

        private void onItemBoughted(Int32 boughtUid)
        {
            // Purchases that map to another payment uid are ignored.
            if (PaymentUid != PayUtils.PayUidFromBoughtUid(boughtUid))
                return;

            _validate();
        }

        private void _validate()
        {
            if (!PaymentStateModel.HasBoughted())
                return;

            PaymentStateModel.Lock(nameof(SaleBehaviorJustOne) + "." + PaymentUid);
            Srv.BehActualBuyed(PaymentUid, Info.Type).addOnce(onActual);
        }

        private void onActual(Boolean isActual)
        {
            // Once the behaviour has stopped, a late reply does nothing, since stop already
            // released the lock.
            if (!_inProccess)
                return;

            PaymentStateModel.Unlock(nameof(SaleBehaviorJustOne) + "." + PaymentUid);
            PayCmds.StopAction(PaymentUid);
        }

        #endregion

        #region Stop

        protected override void _stop()
        {
            PaySignals.ItemBought.remove(onItemBoughted);
            PaymentStateModel.Unlock(nameof(SaleBehaviorJustOne) + "." + PaymentUid);

            base._stop();
        }

        #endregion
    }
}
