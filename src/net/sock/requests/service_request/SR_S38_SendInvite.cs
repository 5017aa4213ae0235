/*
 * Request that passes 38 to its base and sends the service key, socialId as a byte, uid as a
 * string and inviteId as a short. The reply's single int is delivered through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S38_SendInvite : SocketRequest_Adv
    {
        private int _inviteUid;

        public Promise<int> COMPLETE = new Promise<int>();

        public SR_S38_SendInvite(string serviceKey, int socialId, string uid, int inviteId) : base(38)
        {
            _sendBuffer.WriteString(serviceKey);
            // socialId and inviteId go out as a byte and a short, so their values must fit those
            // widths.
            _sendBuffer.WriteByte(socialId);
            _sendBuffer.WriteString(uid);
            _sendBuffer.WriteShort(inviteId);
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
    }
}
