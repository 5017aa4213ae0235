/*
 * Sends an invite id as a short as request 3603 and delivers the reply's boolean through COMPLETE.
 * The request and reply have the same layout as request 3601; only the code differs.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.invites
{
    public class SR_3603_InvitesCanHandle : SocketRequest_Adv
    {
        private bool _isAccess;

        public SR_3603_InvitesCanHandle(int inviteId) : base(3603)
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
