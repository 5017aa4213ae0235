/*
 * Read-only float width.
 */
namespace UIWidgets
{
	public interface IListViewItemWidth
	{
		float Width { get; }
	}
}
