/*
 * List view axis: horizontal or vertical.
 */
namespace UIWidgets
{
	public enum ListViewDirection
	{
		
		Horizontal,
		
		Vertical
	}
}
