/*
 * Page size is either automatic or fixed.
 */
namespace UIWidgets
{
	public enum PageSizeType
	{
		
		Auto,
		
		Fixed,
	}
}
