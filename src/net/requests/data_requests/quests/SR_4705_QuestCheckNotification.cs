/*
 * Sends the quest id as an int, then the type and the index as one byte each, in that order.
 */
using Glib.socket;

namespace Brirerix.net.requests.data_requests.quests
{
	public class SR_4705_QuestCheckNotification : SocketRequest_Message
	{
		public SR_4705_QuestCheckNotification(int quest_id, int type, int index) : base(4705)
		{
			_sendBuffer.WriteInt(quest_id);
			_sendBuffer.WriteByte(type);
			_sendBuffer.WriteByte(index);
		}
	}
}
