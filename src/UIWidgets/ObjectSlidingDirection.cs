/*
 * Sliding axis: horizontal or vertical.
 */
namespace UIWidgets
{
	public enum ObjectSlidingDirection
	{
		
		Horizontal,
		
		Vertical
	}
}
