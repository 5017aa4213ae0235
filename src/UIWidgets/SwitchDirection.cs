/*
 * Switch direction, one of four.
 */
namespace UIWidgets
{
	public enum SwitchDirection
	{
		
		LeftToRight,
		
		RightToLeft,
		
		BottomToTop,
		
		TopToBottom
	}
}
