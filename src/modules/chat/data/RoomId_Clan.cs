/*
 * Identifies a clan chat room by its clan id and builds the uid from the room type code and that
 * id.
 */
namespace Brirerix.modules.chat.data
{
    public class RoomId_Clan : RoomId
    {
        public int clanId;
        
        public RoomId_Clan() : base()
        {
        }

        public override string uid
        {
            get
            {
                return get_uid_by_clan(clanId, type);
            }
        }

        public override int type => RoomTypes.CLAN_ROOM;

        public static string get_uid_by_clan(int clan_id, int type)
        {
            // For clanId 42 and type CLAN_ROOM (0), the uid is "room.0.42".
            return "room." + type + "." + clan_id;
        }
    }
}
