/*
 * One limit entry that applies within a level range and, if it has Conditions, only while they
 * hold.
 */
using Brirerix.conditions;
using Brirerix.model.proxy;
using Brirerix.model.provider;

namespace Brirerix.confs.limits
{
    public class BaseLimit
    {
        /// <summary>
        /// A value of -1 leaves that side of the range open.
        /// </summary>
        public int LevelMin = -1;
        public int LevelMax = -1;
        public int Limit;
        public ConditionsGroup Conditions;

        /// <summary>
        /// Both bounds are inclusive. Example: with LevelMin 5 and LevelMax 10, level 10 is
        /// accepted and 11 is not.
        /// </summary>
        public bool IsLevelAccept(int targetLevel)
        {
            return (LevelMin == -1 || LevelMin <= targetLevel) && (LevelMax == -1 || !(LevelMax < targetLevel));
        }

        public bool IsAccept(int targetLevel)
        {
            return this.IsLevelAccept(targetLevel) && (this.Conditions == null || this.Conditions.isTrue);
        }
    }
}
