using Mivotix.Di;

namespace Brirerix.modules.clan.data
{
    /// <summary>
    /// Status codes: PLAYER (NONE, no special status) 0, ADMIN (MANAGER) 10, SUBADMIN 20.
    /// </summary>
    public class ClanUserStatus
    {
        public const int ADMIN = 10;
        public const int SUBADMIN = 20;
        public const int PLAYER = 0;
        public const int MANAGER = ADMIN;
        public const int NONE = PLAYER;

        public int gid;
        public int status;
        public int timestamp;
    }
}
