/*
 * Sends a marker's id and then its value as two strings, and parses no reply.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.markers;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_1301_MarkersUpdate : SocketRequest_Message
    {
        public SR_1301_MarkersUpdate(Marker marker) : base(1301)
        {
            _sendBuffer.WriteString(marker.id, true);
            _sendBuffer.WriteString(marker.value, true);
        }
    }
}
