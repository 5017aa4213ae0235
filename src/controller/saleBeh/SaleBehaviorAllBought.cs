/*
 * Ends a sale once every good in the payment's shop info has been bought. Start subscribes to item
 * purchases and checks at once. When the check passes, the state model is locked under a key made
 * of the class name and PaymentUid, and the server is asked about the purchase. Its reply unlocks
 * that key and stops the action, and stop unsubscribes and unlocks the same key.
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
    public class SaleBehaviorAllBought : SaleBehaviorBase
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

        public SaleBehaviorAllBought(Int32 paymentUid, model.saleBeh.SaleBehInfoBase info) : base(paymentUid, info)
        { }

        #endregion

        #region Start

        protected override void _start()
        {
            base._start();

            PaySignals.ItemBought.add(onItemBoughted);
            // Checking at once covers goods that were bought before start.
            _validate();
        }

        private void onItemBoughted(Int32 boughtUid)
        {
            // Only purchases whose bought uid maps back to this PaymentUid trigger a recheck.
            if (PaymentUid != PayUtils.PayUidFromBoughtUid(boughtUid))
                return;

            _validate();
        }

        private void _validate()
        {
            if (!allBoughted())
                return;

            PaymentStateModel.Lock(nameof(SaleBehaviorAllBought) + "." + PaymentUid);
            Srv.BehActualBuyed(PaymentUid, Info.Type).addOnce(onActual);
        }

        private Boolean allBoughted()
        {
            // Any good with a bought count of zero or less fails the check. With goods A and B and
            // only A bought, this returns false; an empty goods list returns true.
            for (Int32 i = 0; i < PaymentShopInfo.Goods.Count; i++)
            {
                var good = PaymentShopInfo.Goods[i];
                if (PaymentStateModel.BoughtCount(good.Id) <= 0)
                    return false;
            }

            return true;
        }

        private void onActual(Boolean isActual)
        {
            // A reply that arrives after the behaviour has left its in-process state is ignored.
            if (!_inProccess)
                return;

            PaymentStateModel.Unlock(nameof(SaleBehaviorAllBought) + "." + PaymentUid);
            PayCmds.StopAction(PaymentUid);
        }

        #endregion

        #region Stop

        protected override void _stop()
        {
            PaySignals.ItemBought.remove(onItemBoughted);
            PaymentStateModel.Unlock(nameof(SaleBehaviorAllBought) + "." + PaymentUid);

            base._stop();
        }

        #endregion
    }
}
