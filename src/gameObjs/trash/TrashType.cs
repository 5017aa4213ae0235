namespace Brirerix.gameObjs.trash
{
	/// <summary>
	/// Kinds of trash, given by the object group the trash belongs to.
	/// </summary>
	public static class TrashType
	{
		public const int Tree = 23;
		public const int Stone = 24;
		public const int Swamp = 25;
	}
}
