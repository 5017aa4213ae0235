/*
 * Service request 26 (ServiceType.SERVICE_PAY) sends the service key and one int good uid.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
	public class SR_S26_ServicePay : SocketRequest_Adv
	{
		public SR_S26_ServicePay (string serviceKey, int goodUid) : base (26)
		{
			this._sendBuffer.WriteString (serviceKey, true);
			this._sendBuffer.WriteInt (goodUid);
		}
	}
}
