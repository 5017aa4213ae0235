/*
 * Integer ids for item groups, such as plants, animals, crafts, trash and quests, along with finer
 * groups for single species and trash kinds.
 */
namespace Brirerix.gameObjs
{
	public class ItemGroups
	{
		public const int PLANTS = 2;
		public const int ANIMALS = 5;
		public const int CRAFTS = 6;
		public const int TREES = 9;
		public const int QUEST = 10;
		public const int GNOM = 12;
		public const int DEAD_GNOM = 21;
		/// <summary>
		/// The ids are not contiguous: 3000, the 1000s and the 7000s sit beside small numbers, so
		/// no range can be assumed.
		/// </summary>
		public const int ORDERS = 3000;
		public const int TRASH = 8;
		public const int TEMP_STORAGE = 13;
		public const int RANDOM_FLIP = 19;
		public const int CARDS = 1010;
		public const int ACTION_BONUS = 1005;
		public const int ACTION_BONUS_TRASH = 1006;
		public const int QUEST_ELEMENTS = 1002;
		public const int CHECKS = 1012;
		public const int CRAFT_FOOD = 7010;
		public const int CRAFT_CLOTHES = 7011;
		public const int CRAFT_OTHER = 7012;
		/// <summary>
		/// Per-species animal groups run from 7001 to 7006, apart from the general ANIMALS group.
		/// </summary>
		public const int CHICKEN = 7001;
		public const int COW = 7002;
		public const int PIG = 7003;
		public const int SHEEP = 7004;
		public const int RABBIT = 7005;
		public const int GOOSE = 7006;
		
		/// <summary>
		/// Specific trash kinds run from 7021 to 7026.
		/// </summary>
		public const int TrashStamp = 7021;
		public const int TrashRock = 7022;
		public const int TrashHole = 7023;
		public const int TrashTree = 7024;
		public const int TrashRoot = 7025;
		public const int TrashSwamp = 7026;
	}
}
