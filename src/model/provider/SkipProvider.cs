/*
 * Prices skipping a remaining wait time from skip settings and the player's level.
 */
using Mivotix.Di;
using Brirerix.confs.utils;
using Brirerix.items;
using Brirerix.modules.storage.model;
using Brirerix.model.items;
using Brirerix.model.proxy;

namespace Brirerix.model.provider
{
    public class SkipProvider : ISkipProvider
    {
        [Inject] public IItemInfoProvider ItemInfoProvider;
        [Inject] public LevelsProxy       LevelsProxy;

        /// <summary>
        /// A null cost gives 0.
        /// </summary>
        public int GetSkipCostCount(int time, int skipId)
        {
            ItemPoint skipCost = GetSkipCost(time, skipId);

            return skipCost?.count ?? 0;
        }

        public ItemPoint GetSkipCost(int time, int skipId)
        {
            // A negative skipId gives null. A time at or under FREE_TIME gives zero diamonds
            // without a lookup, and missing skip info gives null.
            if (skipId < 0)
                return null;

            if (time <= SkipInfo.FREE_TIME)
                return new ItemPoint(ItemType.RESOURCE, ResID.DIAMONDS, 0);

            SkipInfo skipInfo = ItemInfoProvider.getSkipInfo(skipId);

            return skipInfo?.GetCost(time, LevelsProxy.Level);
        }

        public bool IsFreeSkip(int skipId)
        {
            var skipInfo = ItemInfoProvider.getSkipInfo(skipId);
            
            return skipInfo != null && skipInfo.IsFreeSkipAtLevel(LevelsProxy.Level);
        }

        public ItemPoint GetSkipCostByElapsed(int time, int elapsed, int skipId)
        {
            // The remaining time, time minus elapsed, is what gets priced.
            return GetSkipCost(time - elapsed, skipId);
        }
    }
}
