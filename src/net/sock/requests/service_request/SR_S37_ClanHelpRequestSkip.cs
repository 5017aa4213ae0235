/*
 * Passes 37 to its base and sends only the service key string.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S37_ClanHelpRequestSkip : SocketRequest_Adv
    {
        public SR_S37_ClanHelpRequestSkip(string serviceKey) : base(37)
        {
            _sendBuffer.WriteString(serviceKey);
        }
    }
}
