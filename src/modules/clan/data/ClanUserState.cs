/*
 * Records a state code for one member, with BAN as the one named code, and compares two records
 * field by field.
 */
using Mivotix.Di;

namespace Brirerix.modules.clan.data
{
    public class ClanUserState
    {
        public const int BAN = 10;

        public int gid;
        public int state;
        public int timestamp;

        /// <summary>
        /// Returns false for null; otherwise true only when gid, state and timestamp all match.
        /// </summary>
        public virtual bool isEqual(ClanUserState userState)
        {
            if (userState == null)
            {
                return false;
            }
            return userState.gid == this.gid && userState.state == this.state && userState.timestamp == this.timestamp;
        }
    }
}
