/*
 * Sends an invite id as a short as request 3601 and delivers the boolean of the reply through
 * COMPLETE. The boolean stays false until a reply is handled.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.invites
{
    public class SR_3601_InvitesHandle : SocketRequest_Adv
    {
        private bool _isAccess;

        public SR_3601_InvitesHandle(int inviteId) : base(3601)
        {
            _sendBuffer.WriteShort(inviteId);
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
        
        public Promise<bool> COMPLETE = new Promise<bool>();
    }
}
