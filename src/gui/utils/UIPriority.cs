/*
 * Integer UI priority levels, rising in the order listed from FLAGS at 0 to ERROR at 50.
 */
namespace Brirerix.gui.utils
{
	public class UIPriority
	{
		public const int FLAGS = 0;

		public const int MAIN_MENU = 10;
		public const int DOWN_WINDOW = 15;
		public const int BASE_WINDOW = 20;
		public const int WINDOW_HIGH_PRIORITY = 30;
		public const int WINDOW_ACADEMY_LEVEL_UP_PRIORITY = 32;
		public const int WINDOW_ACADEMY_HEART_PRIORITY = 33;
        /// <summary>
        /// Gaps such as 36 to 40 leave room for new levels between existing ones.
        /// </summary>
        public const int REAL_SHOP_WINDOW = 35;
        public const int REAL_SHOP_TRANSITION_WINDOW = 36;
        public const int ALARM_WINDOW = 40;
		public const int QUITE_WINDOW = 45;
		public const int ERROR = 50;

		public UIPriority()
		{
		}
	}
}
