/*
 * Splitter axis: horizontal or vertical.
 */
namespace UIWidgets {
	
	public enum SplitterType
	{
		
		Horizontal,
		
		Vertical
	}
}
