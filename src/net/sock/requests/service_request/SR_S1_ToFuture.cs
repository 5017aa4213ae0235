/*
 * Service request 1 (ServiceType.TO_FUTURE) sends the service key and an int time, and parses no
 * reply.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
    public class SR_S1_ToFuture : SocketRequest_Message
    {
        public SR_S1_ToFuture(string serviceKey, int time):base(1)
        {   
            this._sendBuffer.WriteString (serviceKey, true);
            this._sendBuffer.WriteInt (time);
        }
    }
}
