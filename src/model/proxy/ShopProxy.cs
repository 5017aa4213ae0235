/*
 * Holds the shop catalogue in four public dictionaries keyed by integer id: prices, filters, tabs
 * and goods. Other code fills these dictionaries, and this class answers lookups over them. Every
 * id lookup works the same way: with isStrong true a missing key throws ArgumentException,
 * otherwise the lookup falls through to Get. Tabs list good ids, and goods carry filter ids and a
 * price id, so tab and price queries chain through GetTab, GetGood, GetFilter and GetPrice. The
 * flat goods list and each tab's filter list are cached on first use, so the dictionaries should
 * be filled before either is requested.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.model.proxy.shop;
using Brirerix.items;

namespace Brirerix.model.proxy {
    public class ShopProxy
    {
        public Dictionary<int, PriceInfo>      prices      = new Dictionary<int, PriceInfo>();
        public Dictionary<int, GoodFilterInfo> filters     = new Dictionary<int, GoodFilterInfo>();
        public Dictionary<int, TabInfo>        tabs        = new Dictionary<int, TabInfo>();
        public Dictionary<int, GoodInfo>       goods       = new Dictionary<int, GoodInfo>();

        /// <summary>
        /// Snapshot of goods.Values, built by GetAllGoods on its first call and returned as the
        /// same instance afterwards.
        /// </summary>
        private List<GoodInfo> _goods;

        /// <summary>
        /// Per-tab cache of the deduplicated filter lists built by GetFiltersByTab; entries are
        /// never removed.
        /// </summary>
        private Dictionary<int, List<GoodFilterInfo>> _tabsFilters = new Dictionary<int, List<GoodFilterInfo>>();

        public ShopProxy(){
        }
        
        public List<GoodInfo> GetAllGoods()
        {
            // The list is built only once, so goods added to the dictionary after the first call
            // are not in it.
            if (_goods == null)
            {
                _goods = new List<GoodInfo>();
                foreach (GoodInfo goodInfo in goods.Values)
                {
                    _goods.Add(goodInfo);
                }
            }
            return _goods;
        }

        public TabInfo GetTabByGood(int goodId) {
			// Returns the first tab, in dictionary enumeration order, whose HasGood accepts the
			// id; returns null when none does.
			foreach (TabInfo info in tabs.Values) {
				if (info.HasGood(goodId)) {
					return info;
				}
			}
			return null;
		}

		public GoodInfo GetGoodByTarget(ItemPoint target)
		{
			foreach (GoodInfo info in goods.Values)
            {
                if (info.HasTarget(target))
                {
                    return info;
                }
			}
			return null;
        }

		public GoodInfo GetGood(int goodId, bool isStrong = true) {
			if (isStrong && !goods.ContainsKey(goodId)) {
				throw new System.ArgumentException("ShopProxy::GetGood goods.ContainsKey(" + goodId + ")==false");
			}
			return goods.Get(goodId);
		}

		public TabInfo GetTab(int tabId, bool isStrong = true) {
			if (isStrong && !tabs.ContainsKey(tabId)) {
				throw new System.ArgumentException("ShopProxy::GetTab tabId.ContainsKey(" + tabId + ")==false");
			}
			return tabs.Get(tabId);
		}

		public GoodFilterInfo GetFilter(int filterId, bool isStrong = true) {
			if (isStrong && !filters.ContainsKey(filterId)) {
				throw new System.ArgumentException("ShopProxy::GetFilter filters.ContainsKey(" + filterId + ")==false");
			}
			return filters.Get(filterId);
		}

		public List<GoodFilterInfo> GetFiltersByTab(int tabId) {
			TabInfo tab = GetTab(tabId, false);
			if (tab == null) {
				// A missing tab returns null, and nothing is cached for it.
				return null;
			}
			// Filters are gathered from the tab's goods in order, and each filter id is kept only
			// at its first appearance: goods [5, 7] with filters [1, 2] and [2, 3] give filters 1,
			// 2, 3.
			if (!_tabsFilters.ContainsKey(tabId)) {
				List<GoodFilterInfo> list = new List<GoodFilterInfo>();
				if (tab != null) {
					// Used as a set of the filter ids already added to the list.
					var fs = new Dictionary<int, int>();
					foreach (int goodId in tab.goods) {
						// Good ids with no registered good are skipped, but every filter id that a
						// good names must exist or GetFilter throws.
						GoodInfo good = GetGood(goodId, false);

						if (good != null && good.filters != null && good.filters.Count > 0) {
							foreach (int filterId in good.filters) {
								if (!fs.ContainsKey(filterId)) {
									fs[filterId] = filterId;
									list.Add(GetFilter(filterId, true));
								}
							}
						}
					}
				}
				_tabsFilters[tabId] = list;
			}
			return _tabsFilters.Get(tabId);
		}

		public PriceInfo GetPrice(int priceId, bool isStrong = true) {
			if (isStrong && !prices.ContainsKey(priceId)) {
				throw new System.ArgumentException("ShopProxy::GetPrice prices.ContainsKey(" + priceId + ")==false");
			}
			return prices.Get(priceId);
		}

		public PriceInfo GetPriceByGood(int goodId, bool isStrong) {
			GoodInfo good = GetGood(goodId, isStrong);
			// With isStrong false and no good, price id -1 is looked up instead; with isStrong
			// true, GetGood has already thrown.
			PriceInfo price = GetPrice(good != null ? good.priceId : -1, isStrong);
			return price;
		}

		public List<GoodInfo> GetGoodsByTab(int tabId) {
			TabInfo tab = GetTab(tabId, false);
			if (tab == null) {
				return null;
			}
			List<GoodInfo> list = new List<GoodInfo>();
			foreach (int goodId in tab.goods) {
				// Builds a new list on each call; any good id in the tab without a registered good
				// throws.
				list.Add(GetGood(goodId, true));
			}
			return list;
		}

		public List<int> FilterGoods(List<int> goods, int filter = -1) {
			if (goods == null) {
				return null;
			}
			// A filter of -1 means no filtering: a copy of the input is returned, so callers can
			// change it without touching the original.
			if (filter == -1) {
				return new List<int>(goods);
			}
			var goods2 = new List<int>();
			foreach (int goodId in goods) {
				// Ids with no registered good are dropped; for example, ids [4, 9] with filter 2
				// give [4] when only good 4 has that filter.
				GoodInfo goodInfo = GetGood(goodId, false);
				if (goodInfo != null && goodInfo.HasFilter(filter)) {
					goods2.Add(goodId);
				}
			}
			return goods2;
		}

		public List<GoodInfo> FilterGoods2(List<GoodInfo> goods, int filter = -1) {
			if (goods == null) {
				return null;
			}
			// As in FilterGoods, -1 copies the list as it is, null entries included; with a real
			// filter, null entries are dropped.
			if (filter == -1) {
				return new List<GoodInfo>(goods);
			}
			var goods2 = new List<GoodInfo>();
			foreach (GoodInfo item in goods) {
				if (item != null && item.HasFilter(filter)) {
					goods2.Add(item);
				}
			}
			return goods2;
		}
	}
}
