/*
 * Sorts a list of shop good view models in place. It uses a comparer that asks ShopProxyProvider
 * about each good and caches each answer by good id for the length of one sort. Goods without
 * GoodInfo go last. The rest are ordered in stages: available or stored goods first, then limited
 * goods that open at a later level, then last-limit goods, then everything else by id.
 */
using System;
using System.Collections.Generic;
using Brirerix.gui.controls.shop;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.shop;
using Brirerix.model.provider;

namespace Brirerix.modules.shop.com
{
    public class CmdShopSortGoods : Command
    {
        /// <summary>
        /// Caches are filled lazily per good id and emptied by Clear after each sort, so each
        /// provider query runs at most once per good during one Sort call.
        /// </summary>
        private class Sorter : IComparer<UIShopGoodViewModel>
        {
            public ShopProxyProvider ShopProxyProvider;
            public ShopProxy ShopProxy;
		
            private Dictionary<int, bool> _availables = new Dictionary<int, bool>();
            private Dictionary<int, bool> _storages = new Dictionary<int, bool>();
            private Dictionary<int, bool> _futures = new Dictionary<int, bool>();
            private Dictionary<int, bool> _lastLimit = new Dictionary<int, bool>();
            private Dictionary<int, bool> _limited = new Dictionary<int, bool>();
            private Dictionary<int, int> _nextLevel = new Dictionary<int, int>();
		
            public void Clear()
            {
                _availables.Clear();
                _storages.Clear();
                _futures.Clear();
                _lastLimit.Clear();
                _limited.Clear();
                _nextLevel.Clear();
            }

            public int Compare(UIShopGoodViewModel a, UIShopGoodViewModel b)
            {
                // When both lack GoodInfo they are ordered by a target key; when only one lacks
                // it, that one sorts after the other.
                if (a.GoodInfo == null && b.GoodInfo == null)
                {
                    return getGoodTargetCost(a) - getGoodTargetCost(b);
                }
                if (a.GoodInfo == null)
                {
                    return 1;
                }
                if (b.GoodInfo == null)
                {
                    return -1;
                }

                // When both goods are available, sortLevel settles the order by level and then id.
                // Later stages therefore only decide between pairs where at most one side is
                // available.
                var result = sortAvailable(a, b);
                if (result != 0)
                {
                    return result;
                }

                result = sortQuestLevel(a, b);
                if (result != 0)
                {
                    return result;
                }

                result = sortLocalLimit(a, b);
                if (result != 0)
                {
                    return result;
                }

                result = sortAbsLimit(a, b);
                if (result != 0)
                {
                    return result;
                }
                return sortByGoodId(a.GoodInfo, b.GoodInfo);
            }

            /// <summary>
            /// Last-limit goods come before other goods. Two last-limit goods are ordered by level,
            /// then id.
            /// </summary>
            private int sortAbsLimit(UIShopGoodViewModel a, UIShopGoodViewModel b)
            {
                var aLimit = isLastLimit(a.GoodInfo);
                var bLimit = isLastLimit(b.GoodInfo);

                if (aLimit && bLimit)
                {
                    return sortLevel(a, b);
                }

                if (aLimit)
                {
                    return -1;
                }
                if (bLimit)
                {
                    return 1;
                }

                return 0;
            }

            private int sortLocalLimit(UIShopGoodViewModel a, UIShopGoodViewModel b)
            {
                // Goods that open in the future come first, ordered by ascending NextLevel and
                // then by id. For example, next levels 12 and 9 put the level-9 good first.
                var aFuture = isOpenedInFuture(a.GoodInfo);
                var bFuture = isOpenedInFuture(b.GoodInfo);

                if (aFuture && bFuture)
                {
                    var result = nextLevel(a.GoodInfo) - nextLevel(b.GoodInfo);
                    if (result != 0)
                    {
                        return result;
                    }

                    return sortByGoodId(a.GoodInfo, b.GoodInfo);
                }

                if (aFuture)
                {
                    return -1;
                }
                if (bFuture)
                {
                    return 1;
                }

                return 0;
            }

            private int sortByGoodId(GoodInfo a, GoodInfo b)
            {
                if (a == null && b == null)
                {
                    return 0;
                }

                if (a == null)
                {
                    return 1;
                }
                if (b == null)
                {
                    return -1;
                }

                // A smaller id sorts first; only equal ids compare as 0.
                return a.id - b.id;
            }

            private int sortQuestLevel(UIShopGoodViewModel a, UIShopGoodViewModel b)
            {
                // Always returns 0, so this stage never decides the order.
                return 0;
            }

            private int sortLevel(UIShopGoodViewModel a, UIShopGoodViewModel b)
            {
                var result = a.GoodInfo.Level - b.GoodInfo.Level;

                if (result != 0)
                {
                    return result;
                }

                return sortByGoodId(a.GoodInfo, b.GoodInfo);
            }

            private int sortAvailable(UIShopGoodViewModel a, UIShopGoodViewModel b)
            {
                // A good counts as available if it can be bought now or is held in storage.
                var aAvailable = isAvailable(a.GoodInfo) || isOnStorage(a.GoodInfo);
                var bAvailable = isAvailable(b.GoodInfo) || isOnStorage(b.GoodInfo);

                if (aAvailable && bAvailable)
                {
                    return sortLevel(a, b);
                }

                if (aAvailable)
                {
                    return -1;
                }
                if (bAvailable)
                {
                    return 1;
                }

                return 0;
            }

            private int nextLevel(GoodInfo a)
            {
                if (a == null)
                {
                    // Returns -1 for a null good.
                    return -1;
                }

                if (!_nextLevel.ContainsKey(a.id))
                {
                    _nextLevel[a.id] = ShopProxyProvider.NextLevel(a.id);
                }

                return _nextLevel[a.id];
            }

            private bool isOpenedInFuture(GoodInfo a)
            {
                if (a == null)
                {
                    return false;
                }

                if (!_futures.ContainsKey(a.id))
                {
                    // A good is marked as opening in the future when it is limited but not at its
                    // last limit.
                    _futures[a.id] = isLimited(a) && !isLastLimit(a);
                }
                return _futures[a.id];
            }

            private bool isLastLimit(GoodInfo a)
            {
                if (a == null)
                {
                    return false;
                }

                if (!_lastLimit.ContainsKey(a.id))
                {
                    _lastLimit[a.id] = ShopProxyProvider.IsLastLimit(a.id);
                }
                return _lastLimit[a.id];
            }

            private bool isOnStorage(GoodInfo a)
            {
                if (a == null)
                {
                    return false;
                }

                if (!_storages.ContainsKey(a.id))
                {
                    // In storage means CurrentItemCount is above 0.
                    _storages[a.id] = ShopProxyProvider.CurrentItemCount(a.id) > 0;
                }
                return _storages[a.id];
            }

            private bool isLimited(GoodInfo a)
            {
                if (a == null)
                {
                    return false;
                }

                if (!_limited.ContainsKey(a.id))
                {
                    _limited[a.id] = ShopProxyProvider.IsLimited(a.id);
                }
                return _limited[a.id];
            }

            private bool isAvailable(GoodInfo a)
            {
                if (a == null)
                {
                    return false;
                }

                if (!_availables.ContainsKey(a.id))
                {
                    _availables[a.id] = ShopProxyProvider.AvailableToBuy(a.id);
                }
                return _availables[a.id];
            }

            private int getGoodTargetCost(UIShopGoodViewModel a)
            {
                if (a == null || a.GoodTarget == null)
                {
                    return 0;
                }

                // The type outweighs the id while ids stay below 1000000. Type 2 with id 15 gives
                // 2000015, which sorts after type 1 with id 999 at 1000999.
                return a.GoodTarget.type * 1000000 + a.GoodTarget.id;
            }
        }

        [Mivotix.Di.Inject]
        public ShopProxyProvider ShopProxyProvider;
        [Mivotix.Di.Inject]
        public ShopProxy ShopProxy;

        private List<UIShopGoodViewModel> _goods;
        private Sorter _sorter;

        public CmdShopSortGoods ()
        {
        }

        public List<UIShopGoodViewModel> Goods
        {
            get
            {
                return _goods;
            }
        }

        public CmdShopSortGoods Init(List<UIShopGoodViewModel> goods)
        {
            _goods = goods;

            // The Sorter is built once per command instance and reused on later Init calls,
            // keeping the same proxy references.
            if (_sorter == null)
            {
                _sorter = new Sorter()
                {
                    ShopProxyProvider = ShopProxyProvider,
                    ShopProxy = ShopProxy,
                };
            }

            return this;
        }

        public override void execute()
        {
            base.execute();

            // List.Sort reorders the given list itself, so Goods returns the same list object the
            // caller passed to Init.
            _goods.Sort(_sorter);
            // Clearing after the sort means the next run asks the provider again and doesn't reuse
            // availability or limit answers from this one.
            _sorter.Clear();
        }
    }
}
