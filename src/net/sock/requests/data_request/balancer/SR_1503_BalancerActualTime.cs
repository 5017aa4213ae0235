/*
 * Asks for a balancer module's current time value (request 1503) and reports the module id and
 * that int through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.balancer
{
    public class SR_1503_BalancerActualTime : SocketRequest_Adv
    {
        public Promise<int,int> COMPLETE = new Promise<int, int>();

        private int _moduleId;
        private int _time;

        public SR_1503_BalancerActualTime(int moduleId) : base(1503)
        {
            _sendBuffer.WriteShort(moduleId);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_moduleId,_time);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            // Reply layout: the module id as a short, then the time as an int.
            _moduleId = receiveBuffer.ReadShort();
            _time = receiveBuffer.ReadInt();
        }
    }
}
