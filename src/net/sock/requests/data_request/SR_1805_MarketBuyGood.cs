/*
 * Buys the market good in one slot, sending the slot id as a short. It delivers the slot id sent
 * back by the server together with the items received.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.items;
using System.Collections.Generic;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_1805_MarketBuyGood : SocketRequest_Adv
    {
		private int _slotId;
		private List<ItemPoint> _items;
		
        public Promise<int, List<ItemPoint>> COMPLETE =
            new Promise<int, List<ItemPoint>>();

        public SR_1805_MarketBuyGood(int slotId) : base(1805)
        {
            _sendBuffer.WriteShort(slotId);
        }
        
        
        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_slotId, _items);
        }
        
        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            _slotId = receiveBuffer.ReadShort();
            // The item count here is a short. It is read first, as an argument, so the whole count
            // is consumed before ItemUtils reads the items.
            _items = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
        }
    }
}
