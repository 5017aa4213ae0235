/*
 * Paginator axis: automatic, horizontal or vertical.
 */
namespace UIWidgets
{
	public enum PaginatorDirection
	{
		
		Auto,
		
		Horizontal,
		
		Vertical,
	}
}
