/*
 * Item info for boxes. It adds a time, awards, a drop award and SkipId (default -1), and its text
 * bundle key is always "Box".
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.items;

namespace Brirerix.model.box
{
    public class BoxItemInfo : ItemInfo
    {
        public int Time;
        public List<ItemPoint> Awards;

		public ItemPoint DropAward;
		public int SkipId = -1;
		
		public override string GetTextBundleKey()
		{
			return "Box";
		}
	}
}
