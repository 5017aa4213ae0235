using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// Award of one hearts period: the hearts collected and the items earned.
	/// </summary>
	public class ClanHeartsAward
	{
		public int uid;
		public int hearts;
		public List<ItemPoint> awards;
	}
}
