/*
 * Value type carrying notification text and whether its icon is visible.
 */
namespace Brirerix.gui.behaviours
{
	public struct NotificationData
	{
		public string Text;
		public bool IsIconVisible;
	}
}
