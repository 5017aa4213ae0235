/*
 * Read-write float width.
 */
namespace UIWidgets
{
	public interface IItemWidth
	{
		float Width { get; set; }
	}
}
