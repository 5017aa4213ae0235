/*
 * Handles request 3602, whose constructor writes no payload. It reads an int invite uid from each
 * reply it handles and announces it through a Signal rather than a Promise.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.invites
{
    public class SR_3602_InvitesHandledClb : SocketRequest_Callback
    {
        private int _inviteUid;

        public SR_3602_InvitesHandledClb() : base(3602)
        {
            
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_inviteUid);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);
            _inviteUid = receiveBuffer.ReadInt();
        }
        
        public Signal<int> COMPLETE = new Signal<int>();
    }
}
