/*
 * String keys for object locks, grouped as modifier, skip and timeout, craft actions, field
 * actions, and replace. Most values equal the constant name, except MODIFICATOR ("mod") and the
 * lowercase Skip and Timeout.
 */
namespace Brirerix.objects 
{
	public static class ObjectLockKeys
	{
		public const string MODIFICATOR    = "mod";
		public const string Skip           = "skip";
		public const string Timeout        = "timeout";
		
		public const string StartCraft     = "StartCraft";
		public const string CraftAddTask   = "CraftAddTask";
		public const string CraftBuySlot   = "CraftBuySlot";
		
		public const string Remove         = "Remove";
		public const string Harvest        = "Harvest";
		public const string Seed           = "Seed";
		
		public const string Replace        = "Replace";
	}
}
