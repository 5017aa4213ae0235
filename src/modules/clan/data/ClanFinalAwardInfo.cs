using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// Items given at the end of a hearts period to a clan that gathered at least this many hearts.
	/// </summary>
	public class ClanFinalAwardInfo
	{
		public int hearts;
		public List<ItemPoint> items;
	}
}
