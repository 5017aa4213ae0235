/*
 * Progress bar axis: horizontal or vertical.
 */
namespace UIWidgets
{
	public enum ProgressbarDirection
	{
		
		Horizontal,
		
		Vertical
	}
}
