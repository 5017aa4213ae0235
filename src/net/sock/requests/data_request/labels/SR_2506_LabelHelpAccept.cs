/*
 * Sends a label id as an int as request 2506; no reply handling is defined here.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2506_LabelHelpAccept : SocketRequest_Adv
    {
        public SR_2506_LabelHelpAccept(int labelId) : base(2506)
        {
            _sendBuffer.WriteInt(labelId);
        }
    }
}
