/*
 * Service request 16 (ServiceType.SET_LABEL_HELPER) sends the service key followed by the label id
 * and the gid as ints, with no reply parsing.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S16_SetLabelHelper : SocketRequest_Adv
    {
        public SR_S16_SetLabelHelper(string serviceKey, int labelId, int gid):base(16)
        {   
            this._sendBuffer.WriteString (serviceKey, true);
            this._sendBuffer.WriteInt(labelId);
            this._sendBuffer.WriteInt(gid);
        }
    }
}
