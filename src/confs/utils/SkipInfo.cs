/*
 * Prices skipping a wait in diamonds: levels inside the configured range skip for free, otherwise
 * the first cost tier whose time covers the remaining time sets the price, and null means no tier
 * matched.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.storage.model;

namespace Brirerix.confs.utils
{
	public class SkipInfo : AbstractInfo
	{
		public static int FREE_TIME;
		/// <summary>
		/// With both bounds at -1, only level -1 counts as free.
		/// </summary>
		public int FreeLevelMin = -1;
		public int FreeLevelMax = -1;
		public List<SkipCost> Cost = new List<SkipCost>();
		
		public bool IsFreeSkipAtLevel(int level)
		{
			return level >= FreeLevelMin && level <= FreeLevelMax;
		}

		public ItemPoint GetCost(int leftTime, int level)
		{
			if (level >= FreeLevelMin && level <= FreeLevelMax)
			{
				return ResID.ZeroDiamonds.cloneItem();
			}
			for (int i = 0; i < Cost.Count; i++)
			{
				SkipCost sc = Cost[i];
				// Tiers are checked in list order and the first match wins; a negative time
				// matches any wait. Example: tiers 60 and -1 with 90 left give the -1 tier's cost.
				if (sc.time < 0 || sc.time >= leftTime)
				{
					return new ItemPoint(ItemType.RESOURCE, ResID.DIAMONDS, sc.cost);
				}
			}

			return null;
		}
	}
}
