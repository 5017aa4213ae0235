/*
 * Polls server time on every global timer tick until it passes the sale info's timestamp, then
 * locks the payment state and asks the server for the behavior's remaining lifetime. The reply
 * unlocks the state and either stops the payment action when lifetime is zero or less, or adds
 * lifetime to the payment state timestamp and resumes polling.
 */
using Brirerix.controller.pay;
using Brirerix.model.saleBeh;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.utils;
using Mivotix.Di;

namespace Brirerix.controller.saleBeh
{
    public class SaleBehaviorTimestamp : SaleBehaviorBase
    {
        [Inject]
        public IGlobalTimer Timer;

        [Inject]
        public IServerTime ServerTime;

        [Inject]
        public INetBridge_Payment Srv;

        [Inject]
        public PayCmds PayCmds;

        public SaleBehaviorTimestamp(int paymentUid, SaleBehInfoBase info) : base(paymentUid, info)
        {
        }

        protected SaleBehInfoTimestamp targetInfo
        {
            get { return this.Info as SaleBehInfoTimestamp; }
        }

        protected override void _start()
        {
            base._start();

            Timer.onTick.add(tick);
            // Checks once right away, so an already passed timestamp acts without waiting for a
            // tick.
            tick();
        }

        void tick()
        {
            if (ServerTime.CurrentTime > targetInfo.Timestamp)
            {
                // Unsubscribing first means one expiry sends only one request.
                Timer.onTick.remove(tick);
                // onActual and _stop build the same key to release this lock.
                PaymentStateModel.Lock("SaleBehaviorTimestamp." + PaymentUid);
                Srv.BehActualTime(PaymentUid, Info.Type).addOnce(onActual);
            }
        }

        void onActual(int lifetime)
        {
            PaymentStateModel.Unlock("SaleBehaviorTimestamp." + PaymentUid);
            if (lifetime <= 0)
            {
                PayCmds.StopAction(PaymentUid);
            }
            else
            {
                // For example, a lifetime of 300 adds 300 to the payment state timestamp before
                // polling resumes.
                PaymentStateModel.Timestamp += lifetime;
                Timer.onTick.add(tick);
                tick();
            }
        }

        protected override void _stop()
        {
            PaymentStateModel.Unlock("SaleBehaviorTimestamp." + PaymentUid);
            Timer.onTick.remove(tick);

            base._stop();
        }
    }
}
