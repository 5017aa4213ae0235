/*
 * Works out awards from an item's cost table under a key, scaling each entry by the item's count,
 * and merges the awards of several items.
 */
namespace Brirerix.items {
	using System.Collections.Generic;
	using Brirerix.model.items;
	using Brirerix.model.provider;
	using Mivotix.Di;

	public class ItemAwardUtils {
		[Inject]
		public IItemInfoProvider itemInfoProvider;

		/// <summary>
		/// A null item or missing info gives null. If the key has no costs and fallback is on, the
		/// "default" costs are used. Each returned entry's count is multiplied in place, for
		/// example a cost of 5 for an item of count 3 becomes 15.
		/// </summary>
		public virtual List<ItemPoint> getAwards_byItem(ItemPoint item, string key, bool useDefaultIfNull, int shift) {
			ItemInfo info = item != null ? itemInfoProvider.getInfo(item, true) : null;
			List<ItemPoint> costs = info == null ? null : info.GetCosts(key);

			// Заглушка
			if (costs == null && useDefaultIfNull && key != "default") costs = info == null ? null : info.GetCosts("default");

			if (costs != null && costs.Count > 0) {
				foreach (ItemPoint i in costs) {
					i.count *= item.count;
				}
			}

			return costs;
		}

		public List<ItemPoint> getAwards_byItem(ItemPoint item)                                   { return getAwards_byItem(item, "default", true, 0); }
		public List<ItemPoint> getAwards_byItem(ItemPoint item, string key)                       { return getAwards_byItem(item, key, true, 0); }
		public List<ItemPoint> getAwards_byItem(ItemPoint item, string key, bool useDefaultIfNull) { return getAwards_byItem(item, key, useDefaultIfNull, 0); }

		/// <summary>
		/// Null or empty input gives null; items with no awards are skipped before the combined
		/// list goes to ItemUtils.concatItems.
		/// </summary>
		public virtual List<ItemPoint> getAwards_byItems(List<ItemPoint> items, string key, bool useDefaultIfNull) {
			if (items == null || items.Count == 0) return null;

			var awards = new List<ItemPoint>();
			foreach (ItemPoint item in items) {
				List<ItemPoint> awards_byItem = getAwards_byItem(item, key, useDefaultIfNull);
				if (awards_byItem == null || awards_byItem.Count <= 0) continue;
				awards.AddRange(awards_byItem);
			}
			return ItemUtils.concatItems(awards);
		}

		public List<ItemPoint> getAwards_byItems(List<ItemPoint> items)                   { return getAwards_byItems(items, "default", true); }
		public List<ItemPoint> getAwards_byItems(List<ItemPoint> items, string key)       { return getAwards_byItems(items, key, true); }

		/// <summary>
		/// Uses the "market" costs with no default fallback and returns only the first entry.
		/// </summary>
		public ItemPoint GetStorageSellAward(ItemPoint item)
		{
			if (item == null) return null;
			List<ItemPoint> awards = getAwards_byItem(item, "market", false);
			return awards != null && awards.Count > 0 ? awards[0] : null;
		}
	}
}
