/*
 * Progress bar caption: none, a percent, or a range.
 */
namespace UIWidgets
{
	
	public enum ProgressbarTextTypes
	{
		
		None,
		
		Percent,
		
		Range
	}
}
