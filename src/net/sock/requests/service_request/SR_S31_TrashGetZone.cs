/*
 * Request that passes 31 to its base and sends the service key and storage key. The reply starts
 * with a boolean, and only when it is true does it carry a zone string, an int count and a
 * short-prefixed item list.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S31_TrashGetZone : SocketRequest_Adv
    {
        private string _zone;
        private int _count;
        private List<ItemPoint> _items;

        public Promise<string, int, List<ItemPoint>> COMPLETE = new Promise<string, int, List<ItemPoint>>();

        public SR_S31_TrashGetZone(string serviceKey, string storageKey) : base(31)
        {
            _sendBuffer.WriteString(serviceKey);
            _sendBuffer.WriteString(storageKey);
        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            // When the flag was false, this dispatches the defaults: null zone, 0 count, null
            // list.
            COMPLETE.dispatch(_zone, _count, _items);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            bool isZoneItemFound = receiveBuffer.ReadBoolean();

            if (isZoneItemFound)
            {
                _zone = receiveBuffer.ReadString();
                _count = receiveBuffer.ReadInt();
                // The short gives how many items follow, so 3 means three ItemPoints are decoded.
                _items = ItemUtils.fromBufferToList(receiveBuffer.ReadShort(), receiveBuffer);
            }
        }
    }
}
