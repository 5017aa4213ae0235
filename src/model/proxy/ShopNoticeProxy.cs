using System.Collections.Generic;
using Mivotix.Di;
using org.osflash.signals;
using UnityEngine;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.model.proxy.shop;
using Brirerix.modules.rep;
using Brirerix.modules.rep.data;

namespace Brirerix.model.proxy
{
	/// <summary>
	/// Badges of the shop: a good is new while the player has not seen it at its current count
	/// limit. What was seen (good id and the limit then) is kept in PlayerPrefs.
	/// </summary>
	public class ShopNoticeProxy
	{
		private const string PREFS_KEY = "shopNotice.shown";

		[Inject] public ShopProxy ShopProxy;
		[Inject] public ShopProxyProvider ShopProxyProvider;
		[Inject] public LevelsProxy LevelsProxy;
		[Inject] public IRepInfoManager RepInfoManager;

		public Signal UpdateSignal = new Signal();
		public bool IsInitialized { get; private set; }

		private Dictionary<int, int> _shown = new Dictionary<int, int>();

		public void Init()
		{
			_shown.Clear();
			string saved = PlayerPrefs.HasKey(PREFS_KEY) ? PlayerPrefs.GetString(PREFS_KEY) : null;
			if (!string.IsNullOrEmpty(saved))
			{
				foreach (string pair in saved.Split(','))
				{
					string[] parts = pair.Split(':');
					int goodId, limit;
					if (parts.Length == 2 && int.TryParse(parts[0], out goodId) && int.TryParse(parts[1], out limit))
						_shown[goodId] = limit;
				}
			}
			IsInitialized = true;
			UpdateSignal.dispatch();
		}

		/// <summary>
		/// Records the goods at their current limits, so their badges go until the limit grows.
		/// </summary>
		public void SetGoodsShown(IEnumerable<int> goods)
		{
			bool changed = false;
			foreach (int goodId in goods)
			{
				if (ShopProxy.GetGood(goodId, false) == null) continue;
				int limit = ShopProxyProvider.LimitByLevel(goodId, LevelsProxy.Level);
				int old;
				if (_shown.TryGetValue(goodId, out old) && old >= limit) continue;
				_shown[goodId] = limit;
				changed = true;
			}
			if (!changed) return;
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<int, int> pair in _shown) pairs.Add(pair.Key + ":" + pair.Value);
			PlayerPrefs.SetString(PREFS_KEY, string.Join(",", pairs.ToArray()));
			UpdateSignal.dispatch();
		}

		/// <summary>
		/// How many more of the good can be bought than when it was last seen; for a good never
		/// seen, its whole current limit (at least 1). 0 for goods not on sale or not shown as new.
		/// </summary>
		public int GetGoodLimitDelta(int goodId)
		{
			GoodInfo good = ShopProxy.GetGood(goodId, false);
			if (good == null || !good.showAsNew || !ShopProxyProvider.AvailableToBuy(goodId)) return 0;
			int limit = ShopProxyProvider.LimitByLevel(goodId, LevelsProxy.Level);
			int shown;
			if (!_shown.TryGetValue(goodId, out shown)) return limit > 0 ? limit : 1;
			return limit - shown;
		}

		public int GetNewGoodsCount()
		{
			int count = 0;
			foreach (int goodId in ShopProxy.goods.Keys)
				if (GetGoodLimitDelta(goodId) > 0) count++;
			return count;
		}

		public int GetNewGoodsCountForTab(int tabId)
		{
			TabInfo tab = ShopProxy.GetTab(tabId, false);
			if (tab == null) return 0;
			int count = 0;
			foreach (int goodId in tab.goods)
				if (GetGoodLimitDelta(goodId) > 0) count++;
			return count;
		}

		/// <summary>
		/// A good that sells a decoration of the reputation module.
		/// </summary>
		public bool IsDecorGood(int goodId)
		{
			GoodInfo good = ShopProxy.GetGood(goodId, false);
			ItemPoint target = good != null ? good.GetFirstTarget() : null;
			if (target == null) return false;
			foreach (RepItem item in RepInfoManager.items.Values)
				if (item.itemId == target.id) return true;
			return false;
		}
	}
}
