/*
 * Passes 42 to its base and sends the service key followed by uid as an int.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S42_QuestComplete : SocketRequest_Message
    {
        public SR_S42_QuestComplete(string serviceKey, int uid) : base(42)
        {
            _sendBuffer.WriteString(serviceKey);
            _sendBuffer.WriteInt(uid);
        }
    }
}
