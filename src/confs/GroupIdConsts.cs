namespace Brirerix.confs
{
	/// <summary>
	/// Object and element group ids of the configs that the client checks by number (the same
	/// numbers as script/scenario Const and the tutorials). Groups that no config of this client
	/// names are -1 and match nothing.
	/// </summary>
	public static class GroupIdConsts
	{
		public const int TREE_ID = 9;
		public const int TRASH_TREE_ID = 23;
		public const int ROCK_ID = 24;
		public const int SWAMP_ID = 25;
		public const int TOOLS_RESOURCE_ID = 1006;
		public const int CRAFT_FOOD_ID = -1;
		public const int CRAFT_CLOTHES_ID = -1;
		public const int HOLE_ID = -1;
		public const int ROOT_ID = -1;
		public const int STAMP_ID = -1;
	}
}
