namespace Brirerix.modules.chat.data
{
    /// <summary>
    /// When the player last looked into a room.
    /// </summary>
    public class PlayerRoomInfo
    {
        public RoomId room_id;
        public int view_time;
    }
}
