/*
 * A limit on how many of an object may exist, made of ordered BaseLimit entries. Most queries look
 * at the first entry accepted for a level, and the "next" queries look at the entry after it. The
 * current count comes from BrirerixObjectProvider through the virtual GetCurrentCount, which
 * LimitModelGroup overrides. Deltas are that limit minus the current count.
 */
using System.Collections.Generic;
using Brirerix.conditions;
using Brirerix.model.provider;

namespace Brirerix.confs.limits
{
    public class LimitModel : AbstractInfo
    {
        public const int DEFAULT_LIMIT_ID = ShopInfoParser.DEFAULT_LIMIT_ID;

        public List<BaseLimit> Limits { get; } = new List<BaseLimit>();

        public BaseLimit FirstLimit
        {
            get
            {
                return Limits.Count > 0 ? Limits[0] : null;
            }
        }

        /// <summary>
        /// Looks only at level ranges and ignores Conditions. It returns the smallest Limit among
        /// matching entries, or -1 if none match. Example: matching limits 8 and 5 give 5.
        /// </summary>
        public int GetLimitByLevel(int level)
        {
            int result = -1;
            foreach (BaseLimit info in Limits)
            {
                if (info == null || !info.IsLevelAccept(level))
                {
                    continue;
                }

                result = result == -1 || result > info.Limit ? info.Limit : result;
            }
            return result;
        }

        public int GetDelta(int objId, int targetLevel, BrirerixObjectProvider provider)
        {
            // Can be negative when the current count is above the limit.
            return this.GetLimitCount(targetLevel) - this.GetCurrentCount(objId, provider);
        }

        public int GetNextDelta(int objId, int targetLevel, BrirerixObjectProvider provider)
        {
            int limitCount = this.GetNextLimitCount(targetLevel);
            // int.MaxValue means there is no next limit to approach.
            return limitCount >= 0 ? limitCount - this.GetCurrentCount(objId, provider) : int.MaxValue;
        }

        /// <summary>
        /// Returns the first entry that is not accepted but comes after an accepted one. Example:
        /// if the list accepts, accepts, rejects, it returns the third entry. If nothing is
        /// accepted, or nothing after is rejected, it returns null.
        /// </summary>
        public BaseLimit GetNextLimit(int targetLevel)
        {
            bool passed = false;
            foreach (BaseLimit info in Limits)
            {
                if (passed && !info.IsAccept(targetLevel))
                {
                    return info;
                }

                if (info.IsAccept(targetLevel))
                {
                    passed = true;
                }
            }
            return null;
        }

        public int GetNextLimitCount(int targetLevel)
        {
            BaseLimit next = this.GetNextLimit(targetLevel);
            return next != null ? next.Limit : -1;
        }

        /// <summary>
        /// Gives the Limit of the first accepted entry in list order, so the order of entries
        /// decides priority. Returns 0 if no entry is accepted.
        /// </summary>
        public int GetLimitCount(int targetLevel)
        {
            foreach (BaseLimit limit in Limits)
            {
                if (limit.IsAccept(targetLevel))
                {
                    return limit.Limit;
                }
            }

            return 0;
        }

        public virtual int GetCurrentCount(int objId, BrirerixObjectProvider provider)
        {
            return provider.GetCount(objId);
        }

        public bool IsLimit(int objId, int targetLevel, BrirerixObjectProvider provider)
        {
            int current = this.GetCurrentCount(objId, provider);
            int limit = this.GetLimitCount(targetLevel);
            // When no entry is accepted the limit is 0, so any count, even 0, counts as reaching
            // it.
            return current >= limit;
        }
    }
}
