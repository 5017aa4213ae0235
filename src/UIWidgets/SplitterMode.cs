/*
 * Splitter works in automatic or manual mode.
 */
namespace UIWidgets {
	
	public enum SplitterMode
	{
		
		Auto,
		
		Manual
	}
}
