/*
 * Request 41 (ServiceType.KILL) sends the service key string and parses no reply of its own.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_41_Kill : SocketRequest_Adv
    {
        public SR_41_Kill(string serviceKey) : base (41)
        {
            _sendBuffer.WriteString(serviceKey, true);
        }
    }
}
