/*
 * Data for one academy upgrade level, including its card count, price and named bonuses.
 */
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.model.academy
{
	public class AcademyUpgradeLevelInfo
	{
		public int Level;
		public int Cards;
		public ItemPoint Price;

		public Dictionary<string, int> Bonus = new Dictionary<string, int> ();

		/// <summary>
		/// Returns 0 when Bonus is null or lacks the key. The key defaults to "order".
		/// </summary>
		public int GetBonus(string key = "order")
		{
			return Bonus != null && Bonus.ContainsKey (key) ? Bonus [key] : 0;
		}
	}
}
