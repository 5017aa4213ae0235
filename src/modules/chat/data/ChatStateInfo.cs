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

        /// <summary>
        /// 0 for a room never viewed.
        /// </summary>
        public int getViewTime(RoomId roomId)
        {
            PlayerRoomInfo info = rooms_history.Find(r => r.room_id.uid == roomId.uid);
            return info == null ? 0 : info.view_time;
        }

        public void setViewTime(RoomId roomId, int time)
        {
            PlayerRoomInfo info = rooms_history.Find(r => r.room_id.uid == roomId.uid);
            if (info == null)
                rooms_history.Add(info = new PlayerRoomInfo { room_id = roomId });
            info.view_time = time;
        }

        public bool hasP2P(RoomId roomId)
        {
            return p2plist.Exists(r => r.uid == roomId.uid);
        }
    }
}
