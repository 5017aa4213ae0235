using Mivotix.Di;

namespace Brirerix.modules.clan.data
{
    /// <summary>
    /// Status codes: PLAYER 0, ADMIN 10, SUBADMIN 20.
    /// </summary>
    public class ClanUserStatus
    {
        public const int ADMIN = 10;
        public const int SUBADMIN = 20;
        public const int PLAYER = 0;

        public int gid;
        public int status;
        public int timestamp;
    }
}
