/*
 * Scroll button placement: top, bottom, left or right.
 */
namespace UIWidgets
{
	public enum ScrollButtonType
	{
		
		Top,
		
		Bottom,
		
		Left,
		
		Right
	}
}
