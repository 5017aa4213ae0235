/*
 * Passes 8 to its base and sends the service key followed by the flag as a boolean.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S8_ChangeSaveFlag : SocketRequest_Message
    {
        public SR_S8_ChangeSaveFlag(string serviceKey, bool flag):base(8)
        {
            _sendBuffer.WriteString(serviceKey);
            _sendBuffer.WriteBoolean(flag);
        }
    }
}
