/*
 * Sends request 250 with an object uid as its only int payload; no reply is parsed.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.data_request.gameObject
{
    public class SR_250_SerialCraft_BuySlot : SocketRequest_Message
    {
        public SR_250_SerialCraft_BuySlot(int uid) : base(250)
        {
            _sendBuffer.WriteInt(uid);
        }
    }
}
