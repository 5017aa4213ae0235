using System.Collections.Generic;

namespace Brirerix.modules.chat.data
{
    /// <summary>
    /// A connected room: its members' gids and the messages so far.
    /// </summary>
    public class Room
    {
        public RoomId id;
        public List<int> gids = new List<int>();
        public List<ChatMessage> messages = new List<ChatMessage>();
    }
}
