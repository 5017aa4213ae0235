/*
 * String keys that identify individual windows, popups and other UI elements. Each value matches
 * its constant's name, so renaming a constant keeps its old key unless the string is changed too.
 */
namespace Brirerix.gui.utils
{
	public class UIUniKeys
	{
		/// <summary>
		/// Each key is a plain string, so keys stay unique only while the values stay distinct.
		/// Nothing here checks for duplicates.
		/// </summary>
		public const string MainMenu  = "MainMenu";
        public const string RealShop = "RealShop";
        public const string Bubble = "Bubble";
        public const string DebugWindow = "DebugWindow";
        public const string UIOptions = "UIOptions";
		public const string UIProfile = "UIProfile";
		public const string UIPrivacy = "UIPrivacy";
		public const string BoxOpenWindow = "BoxOpenWindow";
		public const string OrderWindow = "OrderWindow";
		public const string ShopWindow = "ShopWindow";
		public const string MailboxWindow = "MailboxWindow";
		public const string StorageWindow = "StorageWindow";
		public const string CropWindow = "CropWindow";
        public const string CraftWindow = "CraftWindow";
		public const string SerialCraftWindow = "SerialCraftWindow";
		public const string ParalCraftWindow = "ParalCraftWindow";
        public const string AnimalWindow = "AnimalWindow";
        public const string BalancerWindow = "BalancerWindow";
        public const string BoxPopup = "BoxPopup";
		public const string WindowAnons = "WindowAnons";
        public const string AcademyWindow = "AcademyWindow";
		/// <summary>
		/// Same string as UITags.AcademyCardWindow. The two are separate constants, so changing one
		/// does not change the other.
		/// </summary>
		public const string AcademyCardWindow = "AcademyCardWindow";
		public const string AcademyHeartWindow = "AcademyHeartWindow";
		public const string WindowAwardKey = "WindowAwardKey";
		public const string HarvestPopup = "HarvestPopup";
		public const string PlantSkipPopup = "PlantSkipPopup";
        public const string RespSkipPopup = "RespSkipPopup";
        public const string BalancerSkipPopup = "BalancerSkipPopup";
		public const string StartMoveObjectArrow = "StartMoveObjectArrow";
		public const string SellItemWindow = "SellItemWindow";
		public const string TrashPopup = "TrashPopup";
		public const string LockLoader = "LockLoader";
		public const string QuiteApp = "QuiteApp";
		public const string MapEditorWindow = "MapEditorWindow";
		public const string StorageCounterWindow = "StorageCounterWindow";

	}
}
