/*
 * The option serializes itself into the send buffer, so its toBuffer defines the whole message.
 */
using Glib.socket;
using Brirerix.modules.profileOptions;

namespace Brirerix.net.sock.requests.data_request
{
    public class SR_1_ChangeOption : SocketRequest_Message
    {
        public SR_1_ChangeOption(Opt_Base opt) : base(1)
        {
            opt.toBuffer(_sendBuffer);
        }
    }
}
