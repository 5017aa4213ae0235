/*
 * Receives code 3287 messages without sending anything. _handle reads a clan id and one news
 * record into a new ClanNews, and _handleComplete passes both to COMPLETE, which is a Signal
 * rather than the Promise the outgoing requests use.
 */
using Glib.socket;
using Brirerix.modules.clan.data;
using Brirerix.net.requests.data_requests;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.data_request.clans {

    public class SR_3287_ClansNews_AddedClb : SocketRequest_Callback {

        public Signal<int, ClanNews> COMPLETE = new Signal<int, ClanNews>();

        private int _clanId;
        private ClanNews _news;

        public SR_3287_ClansNews_AddedClb() : base(DataTypes.CLANS_NEWS_ADDED_CLB) {}

        protected override void _handleComplete() {
            base._handleComplete();

            COMPLETE.dispatch(_clanId, _news);
        }

        protected override void _handle(ByteArray receiveBuffer) {
            base._handle(receiveBuffer);

            _clanId = receiveBuffer.ReadInt();
            // A new ClanNews per message leaves objects from earlier dispatches untouched. Reads
            // stay in this order: news id, gid, one byte widened to int for type, then timestamp.
            _news = new ClanNews();
            _news.newsId = receiveBuffer.ReadInt();
            _news.gid = receiveBuffer.ReadInt();
            _news.type = (int) receiveBuffer.ReadByte();
            _news.timestamp = receiveBuffer.ReadInt();
        }
        
    }

}
