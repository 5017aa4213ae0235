namespace Brirerix.model.academy
{
	/// <summary>
	/// Ids of the academy upgrade tables, by the card kind they belong to.
	/// </summary>
	public static class AcademyItemType
	{
		public const int WOOD_UPGRADE = 1;
		public const int IRON_UPGRADE = 2;
		public const int GOLD_UPGRADE = 3;
	}
}
