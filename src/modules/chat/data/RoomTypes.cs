/*
 * Room type codes, also written as the leading byte of a serialized room id.
 */
namespace Brirerix.modules.chat.data
{
    public class RoomTypes
    {
        public const int CLAN_ROOM = 0;
        public const int P2P_ROOM = 1;
    }
}
