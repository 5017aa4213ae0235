/*
 * Passes 6 to its base and sends only the service key.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S6_AllTreesToComplete : SocketRequest_Message
    {
        public SR_S6_AllTreesToComplete(string serviceKey):base(6)
        {
            _sendBuffer.WriteString(serviceKey);
        }
    }
}
