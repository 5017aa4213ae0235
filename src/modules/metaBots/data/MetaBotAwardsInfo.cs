using System.Collections.Generic;
using Brirerix.conditions;

namespace Brirerix.modules.metaBots.data
{
	/// <summary>
	/// Daily awards of the meta-bots while the conditions hold: one item per handle of the day, up to
	/// limit handles.
	/// </summary>
	public class MetaBotAwardsInfo
	{
		public ConditionsGroup conditions;
		public int limit;
		public List<MetaBotAwardItemInfo> items = new List<MetaBotAwardItemInfo>();

		/// <summary>No conditions always hold.</summary>
		public virtual bool isAccept
		{
			get { return conditions == null || conditions.isTrue; }
		}

		/// <summary>
		/// The item for the handle after dailyCount handles today; past the list the last one repeats.
		/// Null with no items.
		/// </summary>
		public virtual MetaBotAwardItemInfo getAwardItem(int dailyCount)
		{
			if (items.Count == 0)
				return null;
			return items[dailyCount < 0 ? 0 : dailyCount >= items.Count ? items.Count - 1 : dailyCount];
		}
	}
}
