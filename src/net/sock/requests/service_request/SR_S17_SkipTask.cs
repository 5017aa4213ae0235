/*
 * Service request 17 (ServiceType.SKIP_TASK) sends the service key, a quest uid as an int and the
 * task index as one byte.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
	public class SR_S17_SkipTask : SocketRequest_Adv
	{
		public SR_S17_SkipTask (string serviceKey, int questUid, int taskIndex) : base (17)
		{
			this._sendBuffer.WriteString (serviceKey, true);
			this._sendBuffer.WriteInt (questUid);
			this._sendBuffer.WriteByte (taskIndex);
		}
	}
}
