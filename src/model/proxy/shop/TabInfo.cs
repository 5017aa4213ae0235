/*
 * A shop tab: its icon, name and good ids. ShopNoticeProxy counts a tab's new goods over this
 * goods list.
 */
using System.Collections.Generic;
using Brirerix.gui.utils;
using Brirerix.model.proxy.localizeText;

namespace Brirerix.model.proxy.shop
{
	public class TabInfo
	{
		public int id;
		public AssetLink icon;
		public TextData TabName;
		public List<int> goods = new List<int>();
		public bool IsStorageTarget;
		public int level;

		public bool HasGood(int goodId)
		{
			return goods != null && goods.Contains(goodId);
		}
	}
}
