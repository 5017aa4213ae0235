/*
 * Spinner validates on each key press or at the end of input.
 */
namespace UIWidgets {
	
	public enum SpinnerValidation
	{
		
		OnKeyDown,
		
		OnEndInput
	}
}
