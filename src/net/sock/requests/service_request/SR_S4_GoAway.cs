/*
 * Passes 4 to its base and sends only the service key.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S4_GoAway : SocketRequest_Message
    {
        public SR_S4_GoAway(string serviceKey) : base(4)
        {
            _sendBuffer.WriteString(serviceKey);
        }
    }
}
