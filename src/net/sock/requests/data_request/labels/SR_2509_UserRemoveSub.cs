/*
 * Sends a gid as an int as request 2509; no reply handling is defined here.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2509_UserRemoveSub : SocketRequest_Adv
    {
        public SR_2509_UserRemoveSub(int gid) : base(2509)
        {
            _sendBuffer.WriteInt(gid);
        }
    }
}
