/*
 * Starts handling in a balancer module (request 1506) by id, and reports the module id from the
 * reply through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.balancer
{
    public class SR_1506_BalancerStartHandle : SocketRequest_Adv
    {
        public Promise<int> COMPLETE = new Promise<int>();
    
        private int _moduleId;
        
        public SR_1506_BalancerStartHandle(int moduleId) : base(1506)
        {
            _sendBuffer.WriteShort(moduleId);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_moduleId);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            // The reply carries only the module id, as a short.
            _moduleId = receiveBuffer.ReadShort();
        }
    }
}
