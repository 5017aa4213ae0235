/*
 * Passes 36 to its base and sends only the service key string.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S36_ClanHeartsCalculate : SocketRequest_Adv
    {
        public SR_S36_ClanHeartsCalculate(string serviceKey) : base(36)
        {
            _sendBuffer.WriteString(serviceKey);
        }
    }
}
