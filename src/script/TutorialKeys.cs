/*
 * String ids for tutorial steps.
 */
namespace Brirerix.script
{
	public static class TutorialKeys
	{
		
		public const string Level0 				= "Level0";
		public const string Level1 				= "Level1";
		public const string Level2 				= "Level2";
		public const string Trees 				= "Trees";
		public const string Juice 				= "Juice";
		public const string CowsBuild 			= "CowsBuild";
		public const string CowsBuy 			= "CowsBuy";
		public const string BalancerBuild 		= "BalancerBuild";
		public const string BalancerUnpack 		= "BalancerUnpack";
		/// <summary>
		/// The constant names differ from their values here: AcademyUpgrade holds "AcademyBuild"
		/// and AcademyAward holds "AcademyUpgrade", and string comparisons see the values.
		/// </summary>
		public const string AcademyUpgrade 		= "AcademyBuild";
		public const string AcademyAward 		= "AcademyUpgrade";
		public const string StorageUpgrade 		= "StorageUpgrade";
		public const string StorageSell 		= "StorageSell";
		public const string Trash 				= "Trash";

	}
}
