/*
 * Reconciles a declined order with received values. Init records the locally assumed time and skip
 * id, and SynchHandle writes the received ones onto the live order in OrdersProxy wherever they
 * differ. Unlike the neighbouring handlers, it corrects state instead of logging.
 */
using Brirerix.model.orders;
using Brirerix.model.proxy;

namespace Brirerix.controller.serverSynchronizer
{
    internal class SynchOrderDecline : SynchHandler<int, int>
    {
        [Mivotix.Di.Inject] public OrdersProxy OrdersProxy;

        private int _slotId;
        private int _time;
        private int _skipId;

        public SynchOrderDecline(){}

        public SynchOrderDecline Init(int slotId, int time, int skipId)
        {
            _slotId = slotId;
            _time = time;
            _skipId = skipId;

            return this;
        }

        protected override void SynchHandle(int time, int skipId)
        {
            OrderStateModel order = OrdersProxy.GetSlot(_slotId);

            // A missing slot, or an order no longer in progress, is left untouched.
            if (order == null)
            {
                return;
            }
            if (order.State != OrderState.INPROGRESS)
            {
                return;
            }

            // Each field is overwritten independently, so a matching time with a different skip id
            // changes only SkipId.
            if (_time != time)
            {
                order.Time = time;
            }
            if (_skipId != skipId)
            {
                order.SkipId = skipId;
            }
        }
    }
}
