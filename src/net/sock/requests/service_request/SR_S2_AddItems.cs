/*
 * Service request 2 (ServiceType.ADD_ITEMS) sends the service key, a one-byte item count and each
 * item's own serialisation, with no reply parsing.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S2_AddItems : SocketRequest_Message
    {
        public SR_S2_AddItems(string serviceKey, List<ItemPoint> items):base(2)
        {   
            this._sendBuffer.WriteString (serviceKey, true);
            this._sendBuffer.WriteByte (items.Count);
            foreach (ItemPoint item in items)
            {
                item.toBuffer(this._sendBuffer);
            }
        }
    }
}
