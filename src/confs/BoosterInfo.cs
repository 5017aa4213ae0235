/*
 * Config record for a booster, holding a time and a diamond cost, with "Booster" as its text
 * bundle key.
 */
using Glib.xml;
using Brirerix.conditions;

namespace Brirerix.confs
{
	public class BoosterInfo : Brirerix.model.items.ItemInfo
	{
		private int _time;
		private int _diamondCost;

		public BoosterInfo ()
		{
		}

		public virtual int time
		{
			get 			{ return _time; }
			set 			{ _time = value; }
		}

		public virtual int diamondCost
		{
			get 			{ return _diamondCost; }
			set 			{ _diamondCost = value; }
		}

		/// <summary>
		/// Only the pair type 0, id 1 has a price, which is the diamond cost; every other pair
		/// costs 0.
		/// </summary>
		public virtual	float	costIn(int type, int id)
		{
			if (type == 0 && id == 1) 	return diamondCost;

			return 0;
		}

		public override string GetTextBundleKey ()
		{
			return "Booster";
		}
	}
}
