/*
 * Works out shop state for goods: prices that change with how many of an object have been bought,
 * whether a good can be bought at a level, and which limit model applies to it. Good and price
 * data come from ShopProxy, limit models from ItemInfoProvider, and current object counts from
 * BrirerixObjectProvider. FirstLevel stores each good's unlock level in _cachedLevel, and nothing
 * in this class clears it, so later changes to a good's level or first limit are not seen. Most
 * methods take the result of GetGood(goodId) and use it without a null check.
 */
using System;
using System.Collections.Generic;
using Mivotix.Di;
using Glib.utils;
using Brirerix.confs.limits;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.shop;

namespace Brirerix.model.provider
{
    public class ShopProxyProvider
    {
        /// <summary>
        /// IsLastLimit treats a next limit more than this many levels above the current level as if
        /// there were no next limit.
        /// </summary>
        private const int LEVEL_DELTA = 50;
        
        [Inject] public IItemInfoProvider ItemInfoProvider;
        [Inject] public ShopProxy shopProxy;
        [Inject] public LevelsProxy levelsProxy;
        [Inject] public ResourceProxy resourceProxy;
        [Inject] public BrirerixObjectProvider BrirerixObjectProvider;

        /// <summary>
        /// Maps a good id to the level computed by FirstLevel.
        /// </summary>
        private Dictionary<int, int> _cachedLevel = new Dictionary<int, int>();

        /// <summary>
        /// Each of buyedCount virtual purchases adds the items of the first cost entry, in list
        /// order, that passes _isChecked. concatItems then merges the collected items. Example:
        /// with buyedCount 2 and costs [A limited, B], if A passes at index 0 but fails at index 1,
        /// the result is A's cost plus B's cost. A step where no entry passes adds nothing. Returns
        /// null when the good or its price is missing.
        /// </summary>
        public List<ItemPoint> CurrentCost(int goodId, int buyedCount = 1)
        {
            GoodInfo goodInfo = shopProxy.GetGood(goodId, false);
            if (goodInfo == null) return null;

            PriceInfo priceInfo = shopProxy.GetPrice(goodInfo.priceId, false);
            if (priceInfo == null) return null;

            List<ItemPoint> result = new List<ItemPoint>();
            ItemPoint goodTarget = goodInfo.GetFirstTarget();

            for (int virtualBuyedCount = 0; virtualBuyedCount < buyedCount; virtualBuyedCount++)
            {
                foreach (CostInfo costInfo in priceInfo.costs)
                {
                    if (_isChecked(virtualBuyedCount, goodTarget, costInfo))
                    {
                        result.AddRange(costInfo.cost);
                        break;
                    }
                }
            }

            return ItemUtils.concatItems(result); 
        }
        
        /// <summary>
        /// The good found for the target is used without a null check.
        /// </summary>
        public List<ItemPoint> CurrentCostByTarget(ItemPoint goodTarget, int buyedCount = 1)
        {
            GoodInfo goodInfo = shopProxy.GetGoodByTarget(goodTarget);
            return CurrentCost(goodInfo.id, buyedCount);
        }

        /// <summary>
        /// Non-object targets and unlimited entries always pass. For a limited entry, the owned
        /// count covers the entry's groups when it lists any, and otherwise the target id. Check
        /// then judges that count together with the virtual purchase index.
        /// </summary>
        private bool _isChecked(int virtualBuyedCount, ItemPoint target, CostInfo costInfo)
        {
            if (target == null) throw new ArgumentNullException("target==null");
            if (costInfo == null) throw new ArgumentNullException("costInfo==null");

            if (target.type != ItemType.OBJECT) return true;
            if (costInfo.IsLimited() == false) return true;

            var deltaInt = costInfo.groups != null && costInfo.groups.Count > 0 ?
                BrirerixObjectProvider.GetCountByGroups(costInfo.groups) :
                BrirerixObjectProvider.GetCount(target.id);
            
            return costInfo.Check(virtualBuyedCount, deltaInt);
        }

        /// <summary>
        /// Returns 0 when the good is missing. Otherwise it gives the real-store count of the
        /// good's first target.
        /// </summary>
        public int CurrentItemCount(int goodId)
        {
            GoodInfo goodInfo = shopProxy.GetGood(goodId, false);
            if (goodInfo == null) return 0;

            ItemPoint goodTarget = goodInfo.GetFirstTarget();
            return resourceProxy.RealStore.GetCount(goodTarget);
        }

        /// <summary>
        /// Availability at the current level is tested first, so the cost of a single purchase is
        /// computed only for goods that are available.
        /// </summary>
        public bool CanBuy(int goodId)
        {
            return AvailableToBuy(goodId, levelsProxy.Level) && resourceProxy.RealStore.check(CurrentCost(goodId));
        }

        public bool AvailableToBuy(int goodId)
        {
            return AvailableToBuy(goodId, levelsProxy.Level);
        }

        /// <summary>
        /// A missing good gives false. Otherwise the good must meet the level, any conditions
        /// attached to it, and the limit check.
        /// </summary>
        public bool AvailableToBuy(int goodId, int targetLevel)
        {
            GoodInfo goodInfo = shopProxy.GetGood(goodId, false);
            return goodInfo != null && goodInfo.Level <= targetLevel && 
                   (goodInfo.conditions == null || goodInfo.conditions.isTrue) && false == IsLimited(goodId, targetLevel);
        }

        public bool IsLimited(int goodId)
        {
            return IsLimited(goodId, levelsProxy.Level);
        }

        /// <summary>
        /// A good whose first level is above targetLevel counts as limited before any limit model
        /// is looked up. Otherwise the limit chosen by CalcLimitId decides, and the method throws
        /// when no model is returned for that id.
        /// </summary>
        public bool IsLimited(int goodId, int targetLevel)
        {
            GoodInfo goodInfo = shopProxy.GetGood(goodId);
            
            if (FirstLevel(goodId) > targetLevel)
            {
                return true;
            }
            
            LimitModel limits = ItemInfoProvider.getLimitModel(CalcLimitId(goodId, targetLevel));
            if (limits == null) throw new Exception("GoodModel::isLimit limit not defined good=" + goodInfo.id);
                
            ItemPoint goodTarget = goodInfo.GetFirstTarget();

            bool res = limits.IsLimit(goodTarget.id, targetLevel, BrirerixObjectProvider);
            
            return res;
        }

        /// <summary>
        /// Picks the limit with the smallest GetDelta for the first target. A tie keeps the earlier
        /// limit, and -1 is returned when the good has no limits. Example: deltas 5, 2, 2 pick the
        /// second limit.
        /// </summary>
        public int CalcLimitId(int goodId, int targetLevel)
        {
            GoodInfo goodInfo = shopProxy.GetGood(goodId);
            int delta = Int32.MaxValue;
            int limitId = -1;

            ItemPoint goodTarget = goodInfo.GetFirstTarget();
            foreach (int limit in goodInfo.limits)
            {
                LimitModel limitInf = ItemInfoProvider.getLimitModel(limit);
                    
                int delta1 =  limitInf.GetDelta(goodTarget.id, targetLevel, BrirerixObjectProvider);
                    if (delta1 < delta)
                    {
                        limitId = limitInf.Id;
                        delta = delta1;
                    }
            }

            return limitId;
        }

        /// <summary>
        /// Takes the larger of the good's Level and the LevelMin of its first limit's FirstLimit. A
        /// missing first limit gives -1, so Level wins. Example: Level 3 and LevelMin 10 give 10.
        /// The value is cached after the first call, although the good is still fetched on every
        /// call.
        /// </summary>
        public int FirstLevel(int goodId)
        {
            var goodInfo = shopProxy.GetGood(goodId);

            if (!_cachedLevel.ContainsKey(goodId))
            {
                int defaultLevel = goodInfo.Level;
                
                var firstLimit = FirstLimit(goodId);
                int firstGoodLevel = 
                    firstLimit == null || 
                    firstLimit.FirstLimit == null ? -1 : 
                        firstLimit.FirstLimit.LevelMin;

                _cachedLevel[goodId] = firstGoodLevel > defaultLevel ? firstGoodLevel : defaultLevel;
            }
            
            return _cachedLevel.Get(goodId);
        }

        /// <summary>
        /// Looks only at the first entry of the good's limits and returns null when the good has
        /// none.
        /// </summary>
        public LimitModel FirstLimit(int goodId)
        {
            GoodInfo goodInfo = shopProxy.GetGood(goodId);
            return goodInfo.limits.Count > 0 ? ItemInfoProvider.getLimitModel(goodInfo.limits[0]) : null;
        }

        /// <summary>
        /// Selects goods that are buyable at the level, flagged showAsNew, and whose first level
        /// equals that level. Each adds its targets[0] item as is, without cloneItem.
        /// </summary>
        public List<ItemPoint> GetNewGoodsByLevel(int level)
        {
            var items = new List<ItemPoint>();

            var goods = shopProxy.goods;
            foreach (var good in goods.Values)
            {
                if (AvailableToBuy(good.id, level) &&
                    good.showAsNew &&
                    FirstLevel(good.id) == level)
                {
                    items.Add(good.targets[0]);
                }
            }
            
            return items;
        }

        /// <summary>
        /// Uses the same filter for goods unlocked earlier and reports how far the allowance grew
        /// from level-1 to level, as a clone of the first target with that count. Example: limits 3
        /// and 5 give 2. A level of 0 makes LevelLimitDelta throw.
        /// </summary>
        public List<ItemPoint> GetUnlimitedGoodsByLevel(int level)
        {
            var items = new List<ItemPoint>();
            
            var goods = shopProxy.goods;
            foreach (var good in goods.Values)
            {
                if (AvailableToBuy(good.id, level) &&
                    good.showAsNew &&
                    FirstLevel(good.id) != level)
                {
                    int delta = LevelLimitDelta(good.id, level - 1, level);

                    if (delta > 0)
                    {
                        items.Add(good.targets[0].cloneItem(delta));
                    }
                }
            }
            
            return items;
        }

        /// <summary>
        /// Requires 0 &lt;= level_min &lt; level_max and throws ArgumentException otherwise.
        /// </summary>
        public int LevelLimitDelta(int goodId, int level_min, int level_max)
        {
            if (level_min < 0) throw new System.ArgumentException("level_min < 0! level_min=" + level_min + " level_max=" + level_max);
            if (level_min >= level_max) throw new System.ArgumentException("level_min >= level_max! level_min=" + level_min + " level_max=" + level_max);

            return LimitByLevel(goodId, level_max) - LimitByLevel(goodId, level_min);
        }

        /// <summary>
        /// Takes the smallest value across the good's limit models at that level. A -1 from a model
        /// is ignored, and 0 is returned when no model gives a value. Example: 10, -1 and 6 give 6.
        /// </summary>
        public int LimitByLevel(int goodId, int level)
        {
            GoodInfo goodInfo = shopProxy.GetGood(goodId);
            
            int limitCount = -1;
            foreach (int limit in goodInfo.limits)
            {
                LimitModel limitInf = ItemInfoProvider.getLimitModel(limit);

                int limitByLevel = limitInf.GetLimitByLevel(level);

                if (limitByLevel != -1)
                {
                    limitCount = limitCount == -1 || limitCount > limitByLevel ? limitByLevel : limitCount;
                }
            }

            return limitCount == -1 ? 0 : limitCount;
        }

        /// <summary>
        /// Rebuilt on every get, running the full availability and limit checks for each good.
        /// </summary>
        public List<int> AvailableGoods
        {
            get
            {
                var result = new List<int>();
                
                var goods = shopProxy.goods;
                foreach (GoodInfo goodInfo in goods.Values)
                {
                    if (AvailableToBuy(goodInfo.id))
                    {
                        result.Add(goodInfo.id);
                    }
                }

                return result;
            }
        }

        /// <summary>
        /// Uses the limit model chosen for the current level, with no null checks on the good or
        /// the model.
        /// </summary>
        public int GetTargetCount(int goodId)
        {
            GoodInfo goodInfo = shopProxy.GetGood(goodId);
            LimitModel limitInf = ItemInfoProvider.getLimitModel(CalcLimitId(goodId, levelsProxy.Level));
            ItemPoint goodTarget = goodInfo.GetFirstTarget();
            
            return limitInf.GetCurrentCount(goodTarget.id, BrirerixObjectProvider);
        }

        public int GetLimitCount(int goodId)
        {
            LimitModel limitModel = ItemInfoProvider.getLimitModel(CalcLimitId(goodId, levelsProxy.Level));
            
            return limitModel.GetLimitCount(levelsProxy.Level);
        }

        /// <summary>
        /// Returns false when the good has no limits, or when its only limit is the default one.
        /// </summary>
        public bool HasLimitCount(int goodId)
        {
            GoodInfo goodInfo = shopProxy.GetGood(goodId);

            if (goodInfo.limits.Count == 0 || (goodInfo.limits.Count == 1 && goodInfo.limits[0] == LimitModel.DEFAULT_LIMIT_ID)) return false;
            
            return true;
        }

        /// <summary>
        /// Like FirstLevel, but the result is not cached, and it uses the next limit at the current
        /// level.
        /// </summary>
        public int NextLevel(int goodId)
        {
            var goodInfo = shopProxy.GetGood(goodId);

            int defaultLevel = goodInfo.Level;

            var nextLimit = NextLimit(goodId);
            int nextLevel = 
                nextLimit == null || 
                nextLimit.GetNextLimit(levelsProxy.Level) == null ? -1 : 
                    nextLimit.GetNextLimit(levelsProxy.Level).LevelMin;

            return nextLevel > defaultLevel ? nextLevel : defaultLevel;
        }

        /// <summary>
        /// True when the first limit has been reached and the good is limited now, and either no
        /// next limit model exists or the next level is more than LEVEL_DELTA levels ahead.
        /// Example: at level 20, a next level of 75 is 55 away, which gives true.
        /// </summary>
        public bool IsLastLimit(int goodId)
        {
            return FirstLimitAccessed(goodId) && IsLimited(goodId, levelsProxy.Level) &&
                   (NextLimit(goodId) == null || NextLevel(goodId) - levelsProxy.Level > LEVEL_DELTA);
        }

        public bool FirstLimitAccessed(int goodId)
        {
            return FirstLevel(goodId) <= levelsProxy.Level;
        }
        
        public LimitModel NextLimit(int goodId)
        {
            var limitId = CalcNextLimitId(goodId, levelsProxy.Level);
            return ItemInfoProvider.getLimitModel(limitId);
        }

        /// <summary>
        /// Chooses a limit the same way as CalcLimitId, but ranks by GetNextDelta. Returns -1 when
        /// the good has no limits.
        /// </summary>
        public virtual int CalcNextLimitId(int goodId, int targetLevel)
        {
            var goodInfo = shopProxy.GetGood(goodId);
            int delta = Int32.MaxValue;
            int limitId = -1;

            var goodTarget = goodInfo.GetFirstTarget();
            foreach (int limit in goodInfo.limits)
            {
                var limitInf = ItemInfoProvider.getLimitModel(limit);
                    
                int delta1 =  limitInf.GetNextDelta(goodTarget.id, targetLevel, BrirerixObjectProvider);
                if (delta1 < delta)
                {
                    limitId = limitInf.Id;
                    delta = delta1;
                }
            }

            return limitId;
        }

        public int GoodInfoSortFunc(GoodInfo g1, GoodInfo g2)
        {
            return GoodIdSortFunc(g1.id, g2.id);
        }
        
        /// <summary>
        /// Orders by first level ascending, then by id descending. Returns 0 only for the
        /// same id.
        /// </summary>
        public int GoodIdSortFunc(int g1, int g2)
        {
            // FirstLevel is cached, so its repeated calls within one comparison only recompute the
            // first time for each good.
            if (FirstLevel(g1) > FirstLevel(g2)) return 1;
            if (FirstLevel(g1) < FirstLevel(g2)) return -1;

            return g1 < g2 ? 1 : (g1 > g2 ? -1 : 0);
        }
    }
}
