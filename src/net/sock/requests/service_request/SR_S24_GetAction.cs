/*
 * Service request 24 (ServiceType.GET_ACTION) sends the service key and one int uid.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
	public class SR_S24_GetAction : SocketRequest_Adv
	{
		public SR_S24_GetAction (string serviceKey, int uid) : base (24)
		{
			this._sendBuffer.WriteString (serviceKey, true);
			this._sendBuffer.WriteInt (uid);
		}
	}
}
