using System;
using System.Collections.Generic;

namespace Brirerix.modules.clan.data
{
	public class ClanUtils
	{
		/// <summary>
		/// Members are ranked by reputation; the member at each configured place adds that percent
		/// of his reputation. Places beyond the member count add nothing.
		/// </summary>
		public static int calculateReputation(ClansInfo info, List<int> reputations)
		{
			List<int> sorted = new List<int>(reputations);
			sorted.Sort((a, b) => b.CompareTo(a));
			double sum = 0;
			foreach (_ReputationInfo place in info.reputations)
			{
				int index = place.place - 1;
				if (index >= 0 && index < sorted.Count)
					sum += sorted[index] * place.percent / 100.0;
			}
			return (int) Math.Round(sum);
		}
	}
}
