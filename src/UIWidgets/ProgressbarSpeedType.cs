/*
 * Three ways a progress bar times a change in its value.
 */
namespace UIWidgets
{
	public enum ProgressbarSpeedType
	{
		
		TimeToValueChangedOnOne,
		
		ConstantSpeed,
		
		ConstantTime
	}
}
