/*
 * String constants naming the window, main-menu and pickout conflict groups.
 */
namespace Brirerix.gui.utils
{
	public class UIConflictGroups
	{
		public const string CONFLICT_WINDOW = "conflictWindow";
		public const string CONFLICT_MAIN_MENU = "conflictMainMenu";
		public const string CONFLICT_PICKOUT = "conflictPickout";

		public UIConflictGroups()
		{
		}
	}
}
