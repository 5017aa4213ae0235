/*
 * Sends only the marker's id, written the same way as in the update request, with no reply parsed.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.markers;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_1302_MarkersRemove : SocketRequest_Message
    {
        public SR_1302_MarkersRemove(Marker marker) : base(1302)
        {
            _sendBuffer.WriteString(marker.id, true);
        }
    }
}
