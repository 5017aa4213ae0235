namespace Brirerix.gui.controls.drop
{
	/// <summary>
	/// Asset names of the flying drop views.
	/// </summary>
	public static class UiDropItem
	{
		public const string DROP_ITEM = confs.addrInfo.AssetKeys.DropItem;
		public const string DROP_XP = confs.addrInfo.AssetKeys.DropXp;
		public const string DROP_GOLD = confs.addrInfo.AssetKeys.DropGold;
		public const string DROP_PREMIUM = confs.addrInfo.AssetKeys.DropPremium;
	}
}
