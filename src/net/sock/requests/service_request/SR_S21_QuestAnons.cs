/*
 * Service request 21 (ServiceType.QUEST_TO_ANONS) sends the service key and one quest uid.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
	public class SR_S21_QuestAnons : SocketRequest_Adv
	{
		public SR_S21_QuestAnons (string serviceKey, int questUid) : base (21)
		{
			this._sendBuffer.WriteString (serviceKey, true);
			this._sendBuffer.WriteInt (questUid);
		}
	}
}
