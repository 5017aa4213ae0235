/*
 * Progress bar is either determinate or indeterminate.
 */
namespace UIWidgets
{
	public enum ProgressbarTypes
	{
		
		Determinate,
		
		Indeterminate
	}
}
