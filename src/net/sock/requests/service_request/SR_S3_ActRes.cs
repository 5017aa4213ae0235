/*
 * Service request 3 (ServiceType.ACT_RES) sends the service key and reads a short level followed
 * by a short-counted item list from the reply, then dispatches both through COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using Brirerix.items;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S3_ActRes : SocketRequest_Adv
    {
        private int _level;
        private List<ItemPoint> _items;

        public Promise<int, List<ItemPoint>> COMPLETE = new Promise<int, List<ItemPoint>>();

        public SR_S3_ActRes(string serviceKey):base(3)
        {   
            this._sendBuffer.WriteString (serviceKey, true);
        }

        protected override void _handleComplete()
        {
            base._handleComplete ();
            this.COMPLETE.dispatch (this._level, this._items);
        }

        protected override void _handle (ByteArray receiveBuffer)
        {
            base._handle (receiveBuffer);
            this._level = receiveBuffer.ReadShort();
            // The count is read before ItemUtils is called, so the item data must start right
            // after it in the same buffer.
            this._items = ItemUtils.fromBufferToList (receiveBuffer.ReadShort (), receiveBuffer);
        }
    }
}
