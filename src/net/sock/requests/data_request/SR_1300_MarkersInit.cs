/*
 * Requests the whole marker list with an empty payload and delivers the parsed Marker objects
 * through COMPLETE.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.markers;
using System.Collections.Generic;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_1300_MarkersInit : SocketRequest_Adv
    {
        public Promise<List<Marker>> COMPLETE = new Promise<List<Marker>>();

        private List<Marker> _markers = new List<Marker>();

        public SR_1300_MarkersInit() : base(1300)
        {

        }

        protected override void _handleComplete()
        {
            base._handleComplete();
            COMPLETE.dispatch(_markers);
        }

        protected override void _handle(ByteArray receiveBuffer)
        {
            base._handle(receiveBuffer);

            // A short count comes before the markers, and Marker.fromBuffer reads each one.
            // _markers is created with the instance, so a count of zero or less delivers an empty
            // list rather than null.
            int count = receiveBuffer.ReadShort();
            for (; count > 0; --count)
                _markers.Add(Marker.fromBuffer(receiveBuffer));
        }
    }
}
