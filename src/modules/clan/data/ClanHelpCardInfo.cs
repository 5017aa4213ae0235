using System.Collections.Generic;

namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// Help request for an academy card upgrade: the hearts it earns and the counts that can be asked.
	/// </summary>
	public class ClanHelpCardInfo
	{
		public int upgrade;
		public int hearts;
		public List<int> counts;
	}
}
