/*
 * Writes the quest uid as one int into the send buffer and parses no reply.
 */
using Glib.socket;

namespace Brirerix.net.requests.data_requests.quests
{
	public class SR_4704_NewQuestsCancel : SocketRequest_Message
	{
		public SR_4704_NewQuestsCancel(int uid) : base(4704)
		{
			_sendBuffer.WriteInt(uid);
		}
	}
}
