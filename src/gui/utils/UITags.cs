/*
 * String tags for classifying UI elements. The constant names mix upper case and camel case, but
 * the values are the strings shown.
 */
namespace Brirerix.gui.utils
{
	public class UITags
	{
		public const string WINDOW = "window";
		/// <summary>
		/// Same value as UIUniKeys.AcademyCardWindow, so the two constants compare equal.
		/// </summary>
		public const string AcademyCardWindow = "AcademyCardWindow";
		public const string PICKOUT = "Pickout";
		public const string HINT = "hint";
		public const string POPUP = "popup";
		public const string MAIN_MENU = "mainMenu";
		public const string Pendable = "Pendable";
        public const string FlyMessage = "FlyMessage";
		public const string CraftingFlag = "CraftingFlag";
		public const string Flag = "Flag";
        public const string IN_WINDOW_POPUP = "IN_WINDOW_POPUP";

		public const string DontCloseFlags = "DontCloseFlags";

		
		public UITags()
		{
		}
	}
}
