/*
 * Color picker input mode: none (-1), RGB (0) or HSV (1).
 */
namespace UIWidgets
{
	
	public enum ColorPickerInputMode
	{
		
		None = -1,
		
		RGB = 0,
		
		HSV = 1,
	}
}
