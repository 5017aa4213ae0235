/*
 * Read-only float height.
 */
namespace UIWidgets
{
	public interface IListViewItemHeight
	{
		float Height { get; }
	}
}
