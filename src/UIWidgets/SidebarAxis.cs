/*
 * Sidebar axis, one of four directions.
 */
namespace UIWidgets
{
	public enum SidebarAxis
	{
		
		LeftToRight,
		
		TopToBottom,
		
		RightToLeft,
		
		BottomToTop
	}
}
