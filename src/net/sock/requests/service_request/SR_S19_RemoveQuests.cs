/*
 * Service request 19 (ServiceType.REMOVE_QUESTS) sends the service key, a short count and one int
 * per quest uid. An empty list sends a count of 0.
 */
using System.Collections.Generic;
using Glib.socket;

namespace Brirerix.net.sock.requests.service_request
{
	public class SR_S19_RemoveQuests : SocketRequest_Adv
	{
		public SR_S19_RemoveQuests (string serviceKey, List<int> quests) : base (19)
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
