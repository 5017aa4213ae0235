/*
 * Activates a balancer module (request 1501) by id and reports the echoed id with a success flag
 * through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.balancer
{
    public class SR_1501_BalancerActivate : SocketRequest_Adv
    {
        public Promise<int,bool> COMPLETE = new Promise<int, bool>();

        private int _moduleId;
        private bool _isSuccess;

        public SR_1501_BalancerActivate(int moduleId) : base(1501)
        {
            _sendBuffer.WriteShort(moduleId);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_moduleId,_isSuccess);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            // The reply gives the module id as a short before the success flag, so listeners get
            // the id the server answered for.
            _moduleId = receiveBuffer.ReadShort();
            _isSuccess = receiveBuffer.ReadBoolean();
        }
    }
}
