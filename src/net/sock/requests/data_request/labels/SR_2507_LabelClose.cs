/*
 * Sends a label id as an int followed by a boolean thanks flag, with no reply handling defined
 * here.
 */
using Glib.socket;
using org.osflash.signals;
using Brirerix.modules.labels.data;

namespace Brirerix.net.sock.requests.data_request.labels
{
    public class SR_2507_LabelClose : SocketRequest_Adv
    {
        public SR_2507_LabelClose(int labelId, bool thanks) : base(2507)
        {
            _sendBuffer.WriteInt(labelId);
            _sendBuffer.WriteBoolean(thanks);
        }
    }
}
