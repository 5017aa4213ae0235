/*
 * Request that passes 9 to its base and sends the service key, a short count and each ItemPoint
 * serialised through its own toBuffer. The reply holds a short count followed by that many items,
 * and COMPLETE delivers the decoded list.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S9_AddDrops : SocketRequest_Adv
    {
        private List<ItemPoint> _items;

        public Promise<List<ItemPoint>> COMPLETE = new Promise<List<ItemPoint>>();

        public SR_S9_AddDrops(string serviceKey, List<ItemPoint> drops) : base(9)
        {
            _sendBuffer.WriteString(serviceKey);
            // The count goes first so the receiver knows how many ItemPoints follow; two drops
            // write 2 and then both items.
            _sendBuffer.WriteShort(drops.Count);

            foreach (ItemPoint itemPoint in drops)
            {
                itemPoint.toBuffer(_sendBuffer);
            }
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_items);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            // The short is read first and tells fromBufferToList how many items to decode.
            _items = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
        }
    }
}
