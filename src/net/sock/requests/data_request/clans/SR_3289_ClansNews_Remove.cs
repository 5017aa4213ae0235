/*
 * Sends code 3289 with a clan id followed by a news id, both as ints. It reads back one boolean
 * and hands it to COMPLETE.
 */
using Glib.socket;
using Brirerix.net.requests.data_requests;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans {

    public class SR_3289_ClansNews_Remove : SocketRequest_Adv {

        public Promise<bool> COMPLETE = new Promise<bool>();

        private bool _isAccess;

        public SR_3289_ClansNews_Remove(int clanId, int newsId) : base(DataTypes.CLANS_NEWS_REMOVE) {
            // Same order as the pair read by SR_3288_ClansNews_RemovedClb.
            _sendBuffer.WriteInt(clanId);
            _sendBuffer.WriteInt(newsId);
        }

        protected override void _handleComplete() {
            base._handleComplete();

            COMPLETE.dispatch(_isAccess);
        }

        protected override void _handle(ByteArray receiveBuffer) {
            base._handle(receiveBuffer);

            _isAccess = receiveBuffer.ReadBoolean();
        }
        
    }

}
