/*
 * Whether range slider handles may overlap.
 */
namespace UIWidgets
{
	public enum RangeSliderType
	{
		
		AllowHandleOverlay,
		
		DisableHandleOverlay
	}
}
