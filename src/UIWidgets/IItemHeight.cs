/*
 * Read-write float height.
 */
namespace UIWidgets
{
	public interface IItemHeight
	{
		float Height { get; set; }
	}
}
