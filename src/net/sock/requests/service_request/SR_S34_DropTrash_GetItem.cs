/*
 * Request that passes 34 to its base and sends the service key and storage key. The reply is
 * decoded as one ItemPoint, which COMPLETE later delivers, or null if no reply was decoded.
 */
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S34_DropTrash_GetItem : SocketRequest_Adv
    {
        private ItemPoint _item;
        public Promise<ItemPoint> COMPLETE = new Promise<ItemPoint>();

        public SR_S34_DropTrash_GetItem(string serviceKey, string storageKey) : base(34)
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
            base._handle(receiveBuffer);
            _item = ItemUtils.fromBuffer(receiveBuffer);
        }
    }
}
