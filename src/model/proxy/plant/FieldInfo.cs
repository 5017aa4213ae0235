/*
 * Holds the shop good ids a field module offers. It defaults to a shared empty array, so HasGood
 * returns false until ids are set.
 */
using Brirerix.confs;
using Brirerix.model.proxy.shop;
using Brirerix.items;
using Brirerix.gui.utils;

namespace Brirerix.model.proxy.plant
{
	public class FieldInfo : MainModuleInfo
	{
		public int[] ShopGoodsIds { get; set; } = DefaultShopGoodsIds;

		public bool HasGood(int id)
		{
			for (int i = 0, len = ShopGoodsIds.Length; i < len; ++i)
				if (id == ShopGoodsIds[i])
					return true;
			return false;
		}

		private static readonly int[] DefaultShopGoodsIds = new int[0];
	}
}
