using Brirerix.gameObjs;

namespace Brirerix.confs
{
	/// <summary>
	/// The group ids that sounds are chosen by, as ItemGroups numbers them.
	/// </summary>
	public static class GroupIdConsts
	{
		public const int TREE_ID = ItemGroups.TREES;
		public const int CRAFT_FOOD_ID = ItemGroups.CRAFT_FOOD;
		public const int CRAFT_CLOTHES_ID = ItemGroups.CRAFT_CLOTHES;
		public const int TOOLS_RESOURCE_ID = ItemGroups.ACTION_BONUS_TRASH;
		public const int STAMP_ID = ItemGroups.TrashStamp;
		public const int ROCK_ID = ItemGroups.TrashRock;
		public const int HOLE_ID = ItemGroups.TrashHole;
		public const int TRASH_TREE_ID = ItemGroups.TrashTree;
		public const int ROOT_ID = ItemGroups.TrashRoot;
		public const int SWAMP_ID = ItemGroups.TrashSwamp;
	}
}
