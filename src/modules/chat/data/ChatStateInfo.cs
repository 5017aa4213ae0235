using System.Collections.Generic;

namespace Brirerix.modules.chat.data
{
    /// <summary>
    /// Chat state at login: the rooms the player has viewed, and the peer-to-peer rooms he is in.
    /// </summary>
    public class ChatStateInfo
    {
        public List<PlayerRoomInfo> rooms_history = new List<PlayerRoomInfo>();
        public List<RoomId> p2plist = new List<RoomId>();

        public bool hasP2P(RoomId roomId)
        {
            return p2plist.Exists(r => r.uid == roomId.uid);
        }
    }
}
