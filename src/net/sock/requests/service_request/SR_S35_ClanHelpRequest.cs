/*
 * Request that passes 35 to its base and sends only the service key. The reply is a single
 * boolean, which COMPLETE delivers; it stays false if no reply was read.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S35_ClanHelpRequest : SocketRequest_Adv
    {
        private bool _isAccess;
        public Promise<bool> COMPLETE = new Promise<bool>();

        public SR_S35_ClanHelpRequest(string serviceKey) : base(35)
        {
            _sendBuffer.WriteString(serviceKey);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_isAccess);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _isAccess = receiveBuffer.ReadBoolean();
        }
    }
}
