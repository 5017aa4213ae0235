/*
 * Request that passes 30 to its base and sends the service key and then the storage key as
 * strings. When the reply is handled, one ItemPoint is decoded from it with ItemUtils.fromBuffer,
 * and COMPLETE later carries that item, or null if no reply was decoded.
 */
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S30_DropStorage_GetItem : SocketRequest_Adv
    {
        private ItemPoint _item;
        public Promise<ItemPoint> COMPLETE = new Promise<ItemPoint>();

        public SR_S30_DropStorage_GetItem(string serviceKey, string storageKey) : base(30)
        {
            _sendBuffer.WriteString(serviceKey);
            _sendBuffer.WriteString(storageKey);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_item);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            // The base handler is called before the item is read from the same buffer.
            base._handle(receiveBuffer);
            
            _item = ItemUtils.fromBuffer(receiveBuffer);
        }
    }
}
