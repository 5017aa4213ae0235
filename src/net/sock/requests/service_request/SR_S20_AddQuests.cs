/*
 * Service request 20 (ServiceType.COMPLETE_QUESTS) uses the same body layout as request 19: the
 * service key, a short count, then one int per quest uid.
 */
using System.Collections.Generic;
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
	public class SR_S20_AddQuests : SocketRequest_Adv
	{
		public SR_S20_AddQuests (string serviceKey, List<int> quests) : base (20)
		{
			this._sendBuffer.WriteString (serviceKey, true);
			this._sendBuffer.WriteShort (quests.Count);
			foreach(int questUid in quests)
			{
				this._sendBuffer.WriteInt (questUid);
			}
		}
	}
}
