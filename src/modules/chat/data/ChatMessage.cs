/*
 * One chat message, passed from ChatModule's message handler to its room: its id, sender, text and
 * timestamp, as set by the constructor.
 */
namespace Brirerix.modules.chat.data
{
    public class ChatMessage
    {
        public int id;
        public int sender;
        public string text;
        public int timestamp;

        public ChatMessage(int id, int sender, string text, int timestamp)
        {
            this.id = id;
            this.sender = sender;
            this.text = text;
            this.timestamp = timestamp;
        }
    }
}
