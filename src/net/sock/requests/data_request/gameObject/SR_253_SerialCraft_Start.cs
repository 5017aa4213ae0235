/*
 * Sends request 253 carrying only an object uid; no reply is parsed.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
    public class SR_253_SerialCraft_Start : SocketRequest_Message
    {
        public SR_253_SerialCraft_Start(int uid) : base(253)
        {
            _sendBuffer.WriteInt(uid);
        }
    }
}
