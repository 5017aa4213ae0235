/*
 * Sends the quest uid as a single int and defines no reply parsing.
 */
using Glib.socket;

namespace Brirerix.net.requests.data_requests.quests
{
	public class SR_4703_NewQuestsComplete : SocketRequest_Message
	{
		public SR_4703_NewQuestsComplete(int uid) : base(4703)
		{
			_sendBuffer.WriteInt(uid);
		}
	}
}
