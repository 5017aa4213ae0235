/*
 * Passes 7 to its base and sends the service key followed by one tree id as a short.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S7_TreeToCurrent : SocketRequest_Message
    {
        public SR_S7_TreeToCurrent(string serviceKey, int tree):base(7)
        {
            _sendBuffer.WriteString(serviceKey);
            _sendBuffer.WriteShort(tree);
        }
    }
}
