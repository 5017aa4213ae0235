/*
 * Skips a balancer module's wait (request 1504) by sending the module id and a cost, and reports
 * the module id and a cost from the reply.
 */
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.balancer
{
    public class SR_1504_BalancerSkipTime : SocketRequest_Adv
    {
        public Promise<int,ItemPoint> COMPLETE = new Promise<int, ItemPoint>();

        private int _moduleId;
        private ItemPoint _cost;

        public SR_1504_BalancerSkipTime(int moduleId, ItemPoint cost) : base(1504)
        {
            _sendBuffer.WriteShort(moduleId);
            // ItemPoint.toShortBuffer writes the cost right after the short module id.
            cost.toShortBuffer(_sendBuffer);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_moduleId,_cost);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _moduleId = receiveBuffer.ReadShort();
            // COMPLETE reports the item read from the reply; the cost given to the constructor is
            // only written out, never stored.
            _cost = ItemUtils.fromBufferElement(receiveBuffer);
        }
    }
}
