/*
 * Sends the quest uid as an int, then the view and title indices as shorts. The order of these
 * writes is the message layout.
 */
using Glib.socket;

namespace Brirerix.net.requests.data_requests.quests
{
    public class SR_4706_QuestUpdateViewInfo : SocketRequest_Message
    {
        public SR_4706_QuestUpdateViewInfo(int questUid, int viewIndex, int titleIndex) : base(4706)
        {
            _sendBuffer.WriteInt(questUid);
            _sendBuffer.WriteShort(viewIndex);
            _sendBuffer.WriteShort(titleIndex);
        }
    }
}
