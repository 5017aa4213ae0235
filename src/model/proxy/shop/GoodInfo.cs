using System.Collections.Generic;
using Brirerix.conditions;
using Brirerix.items;

namespace Brirerix.model.proxy.shop
{
	/// <summary>
	/// A shop good as parsed by ShopInfoParser: what it gives (targets), its price id, limits,
	/// filters and conditions.
	/// </summary>
	public class GoodInfo
	{
		public int id;
		public int priceId;
		public bool repeat;
		public int Level;
		public bool showAsNew = true;
		public List<int> limits = new List<int>();
		public List<ItemPoint> targets = new List<ItemPoint>();
		public List<int> filters;
		public ConditionsGroup conditions;

		/// <summary>
		/// With isStrong a good without targets throws; otherwise it gives null.
		/// </summary>
		public ItemPoint GetFirstTarget(bool isStrong = false)
		{
			if (targets != null && targets.Count > 0) return targets[0];
			if (isStrong) throw new System.ArgumentException("GoodInfo::GetFirstTarget good " + id + " has no target");
			return null;
		}

		public bool HasFilter(int filterId)
		{
			return filters != null && filters.Contains(filterId);
		}

		public bool HasTarget(ItemPoint target)
		{
			if (targets == null) return false;
			foreach (ItemPoint item in targets)
				if (item.itemEquals(target)) return true;
			return false;
		}

		public bool IsStruct()
		{
			ItemPoint target = GetFirstTarget();
			return target != null && target.type == ItemTypes.STRUCT;
		}
	}
}
