/*
 * Asks for a balancer module's order (request 1502) and reports the module id with the parsed
 * BalancerOrder through COMPLETE.
 */
using Glib.socket;
using Brirerix.model.balancer;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.balancer
{
    public class SR_1502_BalancerGetOrder : SocketRequest_Adv
    {
        public Promise<int,BalancerOrder> COMPLETE = new Promise<int, BalancerOrder>();

        private int _moduleId;
        private BalancerOrder _order;

        public SR_1502_BalancerGetOrder(int moduleId) : base(1502)
        {
            _sendBuffer.WriteShort(moduleId);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_moduleId,_order);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _moduleId = receiveBuffer.ReadShort();
            // After the short module id, BalancerOrder.FromBuffer reads the rest of the order, so
            // the order's layout is defined there.
            _order = BalancerOrder.FromBuffer(receiveBuffer);
        }
    }
}
