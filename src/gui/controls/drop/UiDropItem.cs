namespace Brirerix.gui.controls.drop
{
	/// <summary>
	/// Asset names of the flying drop views.
	/// </summary>
	public static class UiDropItem
	{
		public const string DROP_ITEM = "DropItem";
		public const string DROP_XP = "DropXP";
		public const string DROP_GOLD = "DropGold";
		public const string DROP_PREMIUM = "DropPremium";
	}
}
