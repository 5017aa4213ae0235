/*
 * Ends a sale when its lifetime runs out, measured in server time from the state model's
 * timestamp. A global timer drives the expiry check. On expiry, the timer is dropped, the state
 * model is locked, and the server is asked for remaining time. A positive answer pushes the
 * timestamp forward and resumes checking, while zero or less stops the action.
 */
#region Using Directives

using System;

using Glib.utils;

using Brirerix.controller.pay;
using Brirerix.model.proxy.payment;
using Brirerix.model.saleBeh;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.utils;


using Mivotix.Di;

#endregion

namespace Brirerix.controller.saleBeh
{
    public class SaleBehaviorLifetime : SaleBehaviorBase
    {
        #region Injections

        [Inject]
        public IGlobalTimer Timer;

        [Inject]
        public IServerTime ServerTime;

        [Inject]
        public INetBridge_Payment Srv;

        [Inject]
        public PayCmds PayCmds;

        #endregion

        #region Init

        public SaleBehaviorLifetime(Int32 paymentUid, model.saleBeh.SaleBehInfoBase info) : base(paymentUid, info)
        { }

        #endregion

        #region Start

        protected override void _start()
        {
            base._start();

            Timer.onTick.add(tick);
            tick();
        }

        private void tick()
        {
            // Expiry is strict. With Timestamp 1000 and Lifetime 3600, it fires only once
            // CurrentTime exceeds 4600.
            if (ServerTime.CurrentTime > PaymentStateModel.Timestamp + targetInfo.Lifetime)
            {
                // Unsubscribing first means only one server request is made per expiry.
                Timer.onTick.remove(tick);

                PaymentStateModel.Lock(nameof(SaleBehaviorLifetime) + "." + PaymentUid);
                Srv.BehActualTime(PaymentUid, Info.Type).addOnce(onActual);
            }
        }

        private void onActual(Int32 lifetime)
        {
            PaymentStateModel.Unlock(nameof(SaleBehaviorLifetime) + "." + PaymentUid);

            if (lifetime <= 0)
            {
                PayCmds.StopAction(PaymentUid);
            }
            else
            {
                // A reply of 600 moves the deadline from 4600 to 5200 in the example above.
                PaymentStateModel.Timestamp += lifetime;
                Timer.onTick.add(tick);
                // The immediate tick asks the server again at once if the extended deadline has
                // already passed.
                tick();
            }
        }

        #endregion

        #region Stop

        protected override void _stop()
        {
            PaymentStateModel.Unlock(nameof(SaleBehaviorLifetime) + "." + PaymentUid);
            // The tick may still be subscribed if stop comes before expiry.
            Timer.onTick.remove(tick);
            base._stop();
        }

        #endregion

        #region Props

        protected SaleBehInfoLifetime targetInfo => (Info as SaleBehInfoLifetime);

        #endregion
    }
}
