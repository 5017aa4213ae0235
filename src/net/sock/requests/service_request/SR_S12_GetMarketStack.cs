/*
 * Service request 12 (ServiceType.GET_MARKET_STACK) sends the service key and reads a
 * short-counted list of pairs, each a short then an int. The pairs become IntPoint values
 * dispatched through COMPLETE.
 */
using System.Collections.Generic;
using Glib.socket;
using org.osflash.signals;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S12_GetMarketStack : SocketRequest_Adv
    {
        public Promise<List<IntPoint>> COMPLETE = new Promise<List<IntPoint>>();

        private List<IntPoint> _items = new List<IntPoint>();

        public SR_S12_GetMarketStack(string serviceKey):base(12)
        {
            this._sendBuffer.WriteString (serviceKey, true);
        }

        protected override void _handleComplete()
        {
            base._handleComplete ();
            this.COMPLETE.dispatch (this._items);
        }

        protected override void _handle (ByteArray receiveBuffer)
        {
            base._handle (receiveBuffer);
            for(int i = receiveBuffer.ReadShort (); i>0; i--)
            {
                // C# evaluates arguments left to right, so the short is read before the int, as
                // the wire order requires.
                _items.Add (new IntPoint (receiveBuffer.ReadShort (), receiveBuffer.ReadInt ()));
            }
        }
    }
}
