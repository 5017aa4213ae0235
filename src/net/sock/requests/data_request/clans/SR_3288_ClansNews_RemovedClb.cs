/*
 * Receives code 3288 messages, reading a clan id and then a news id, both ints, and passes the
 * pair to the COMPLETE signal.
 */
using Glib.socket;
using Brirerix.net.requests.data_requests;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans {

    public class SR_3288_ClansNews_RemovedClb : SocketRequest_Callback {

        public Signal<int, int> COMPLETE = new Signal<int, int>();

        private int _clanId;
        private int _newsId;

        public SR_3288_ClansNews_RemovedClb() : base(DataTypes.CLANS_NEWS_REMOVED_CLB) {}

        protected override void _handleComplete() {
            base._handleComplete();

            COMPLETE.dispatch(_clanId, _newsId);
        }

        protected override void _handle(ByteArray receiveBuffer) {
            base._handle(receiveBuffer);

            // Clan id first, the same field order SR_3289_ClansNews_Remove writes.
            _clanId = receiveBuffer.ReadInt();
            _newsId = receiveBuffer.ReadInt();
        }
        
    }

}
