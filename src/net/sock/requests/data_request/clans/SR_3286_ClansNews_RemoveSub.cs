/*
 * Sends code 3286 with the clan id written as one int. _handle reads back a single boolean, and
 * _handleComplete passes it to COMPLETE.
 */
using Glib.socket;
using Brirerix.net.requests.data_requests;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans {

    public class SR_3286_ClansNews_RemoveSub : SocketRequest_Adv {

        public Promise<bool> COMPLETE = new Promise<bool>();

        private bool _isAccess;

        public SR_3286_ClansNews_RemoveSub(int clanId) : base(DataTypes.CLANS_NEWS_REMOVE_SUB) {
            _sendBuffer.WriteInt(clanId);
        }

        protected override void _handleComplete() {
            base._handleComplete();

            COMPLETE.dispatch(_isAccess);
        }

        protected override void _handle(ByteArray receiveBuffer) {
            base._handle(receiveBuffer);

            // Nothing else is read, so the flag is the whole reply.
            _isAccess = receiveBuffer.ReadBoolean();
        }
        
    }

}
