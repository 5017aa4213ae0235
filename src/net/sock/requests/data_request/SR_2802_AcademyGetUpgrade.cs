/*
 * Requests an upgrade for an academy item (request 2802) by item id, and reports the boolean
 * answer through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_2802_AcademyGetUpgrade : SocketRequest_Adv
    {
        public Promise<bool> COMPLETE = new Promise<bool>();

        private bool _isAccess;

        public SR_2802_AcademyGetUpgrade(int itemId) : base(2802)
        {
            // The item id goes out as a short and is the request's only field.
            this._sendBuffer.WriteShort(itemId);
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
