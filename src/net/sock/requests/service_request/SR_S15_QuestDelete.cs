/*
 * Service request 15 (ServiceType.QUEST_DELETE) sends the service key and one quest uid.
 */
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
	public class SR_S15_QuestDelete : SocketRequest_Adv
	{
		public SR_S15_QuestDelete (string serviceKey, int questUid) : base (15)
		{
			this._sendBuffer.WriteString (serviceKey, true);
			this._sendBuffer.WriteInt(questUid);
		}
	}
}
