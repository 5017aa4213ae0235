using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.storage.model;

namespace Brirerix.modules.resource
{
	/// <summary>
	/// Item counts by item uniqId. The store keeps its own copies, so items passed in are never
	/// changed by it; a missing item counts as 0.
	/// </summary>
	public class ResourceStore
	{
		public Dictionary<string, ItemPoint> Store = new Dictionary<string, ItemPoint>();

		public int Xp => GetCount(ResID.XP);
		public int Diamonds => GetCount(ResID.DIAMONDS);
		public int Coins => GetCount(ResID.COINS);

		public int GetCount(int id, int type = ItemTypes.ELEMENTS)
		{
			ItemPoint item;
			return Store.TryGetValue(ItemPoint.buildUniqId(id, type), out item) ? item.count : 0;
		}

		public int GetCount(ItemPoint item)
		{
			return item == null ? 0 : GetCount(item.id, item.type);
		}

		/// <summary>
		/// The stored item itself; with create a missing one is added with count 0, else null.
		/// </summary>
		public ItemPoint GetItem(ItemPoint item, bool create)
		{
			ItemPoint stored;
			if (!Store.TryGetValue(item.uniqId, out stored) && create)
				Store[item.uniqId] = stored = new ItemPoint(item.type, item.id, 0);
			return stored;
		}

		/// <summary>Copies with the stored counts, in the given order.</summary>
		public List<ItemPoint> GetItems(ItemPoint[] items)
		{
			List<ItemPoint> result = new List<ItemPoint>();
			foreach (ItemPoint item in items)
				result.Add(item.cloneItem(GetCount(item)));
			return result;
		}

		/// <summary>Copies of the held items of that type.</summary>
		public List<ItemPoint> GetByType(int type)
		{
			List<ItemPoint> result = new List<ItemPoint>();
			foreach (ItemPoint item in Store.Values)
			{
				if (item.type == type && item.count > 0)
					result.Add(item.cloneItem());
			}
			return result;
		}

		public void SetCount(ItemPoint item)
		{
			SetItemCount(item, item.count);
		}

		public void SetItemCount(ItemPoint item, int count)
		{
			GetItem(item, true).count = count;
		}

		public void AppendCount(int type, int id, int count)
		{
			GetItem(new ItemPoint(type, id, 0), true).count += count;
		}

		public void AppendCount(ItemPoint modifier)
		{
			AppendCount(modifier.type, modifier.id, modifier.count);
		}

		public void AppendItemCount(ItemPoint item, int count)
		{
			AppendCount(item.type, item.id, count);
		}

		/// <summary>True when at least item.count is held.</summary>
		public bool check(ItemPoint item)
		{
			return item == null || GetCount(item) >= item.count;
		}

		/// <summary>True when every item is held; the same item listed twice is summed.</summary>
		public bool check(List<ItemPoint> items)
		{
			List<ItemPoint> missing = GetMissing(items);
			return missing == null || missing.Count == 0;
		}

		/// <summary>Like check, with reserve more kept back.</summary>
		public bool Has(ItemPoint item, int reserve = 0)
		{
			return item == null || GetCount(item) - reserve >= item.count;
		}

		public bool Has(List<ItemPoint> items)
		{
			return check(items);
		}

		/// <summary>
		/// What is lacking of the items, one entry per item with the missing count; empty when all
		/// are held, null for no items.
		/// </summary>
		public List<ItemPoint> GetMissing(List<ItemPoint> items)
		{
			if (items == null)
				return null;
			Dictionary<string, ItemPoint> needed = new Dictionary<string, ItemPoint>();
			List<ItemPoint> order = new List<ItemPoint>();
			foreach (ItemPoint item in items)
			{
				if (item == null)
					continue;
				ItemPoint need;
				if (needed.TryGetValue(item.uniqId, out need))
					need.count += item.count;
				else
				{
					needed[item.uniqId] = need = item.cloneItem();
					order.Add(need);
				}
			}
			List<ItemPoint> missing = new List<ItemPoint>();
			foreach (ItemPoint need in order)
			{
				int lack = need.count - GetCount(need);
				if (lack > 0)
					missing.Add(need.cloneItem(lack));
			}
			return missing;
		}
	}
}
