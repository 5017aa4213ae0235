/*
 * Records one change of a member's admin role: who started it, whom it targets, its type code and
 * when it happened.
 */
using Mivotix.Di;

namespace Brirerix.modules.clan.data
{
    public class ClanUserStatus_Transition
    {
        public const int CHANGE_ADMIN = 10;
        public const int SET_SUBADMIN = 20;
        
        public int initiatorGid;
        public int targetGid;

        public int type;
        public int timestamp;

        /// <summary>
        /// Returns false for null; otherwise true only when all four fields match, so the same
        /// change at two timestamps counts as two transitions.
        /// </summary>
        public virtual bool isEqual(ClanUserStatus_Transition transition)
        {
            if (transition == null)
            {
                return false;
            }
            return transition.initiatorGid == this.initiatorGid && transition.targetGid == this.targetGid && transition.type == this.type && transition.timestamp == this.timestamp;
        }
    }
}
