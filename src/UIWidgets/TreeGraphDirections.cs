/*
 * Tree graph layout direction, one of four.
 */
namespace UIWidgets
{
	public enum TreeGraphDirections
	{
		
		TopToBottom,
		
		BottomToTop,
		
		LeftToRight,
		
		RightToLeft
	}
}
