/*
 * Requests the market goods and delivers a time id together with a list of MarketGoodInfo entries.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.market.data;
using System.Collections.Generic;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_1802_MarketToResp : SocketRequest_Adv
    {
        private int _timeId;
        public Promise<int, List<MarketGoodInfo>> COMPLETE = new Promise<int, List<MarketGoodInfo>>();
        private List<MarketGoodInfo> _goods = new List<MarketGoodInfo>();
        
        public SR_1802_MarketToResp() : base(1802)
        {
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_timeId, _goods);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            // Reply layout: a short time id, a short count, then that many goods, each read by
            // MarketGoodInfo.fromBuffer. A count of zero or less gives an empty list that is not
            // null.
            _timeId = receiveBuffer.ReadShort();

            int count = receiveBuffer.ReadShort();
            for (; count > 0; --count)
            {
                MarketGoodInfo buff = new MarketGoodInfo();
                buff.fromBuffer(receiveBuffer);
                _goods.Add(buff);
            }
        }
    }
}
