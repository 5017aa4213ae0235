/*
 * Sends a gid as an int as request 2508; no reply handling is defined here.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2508_UserAddSub : SocketRequest_Adv
    {
        public SR_2508_UserAddSub(int gid) : base(2508)
        {
            _sendBuffer.WriteInt(gid);
        }
    }
}
