/*
 * Predicate over grid cells: checkCell says whether one cell passes.
 */
namespace Glib.mapGrid
{
	public interface IGridCellChecker
	{
		bool checkCell(IGridCell cell);
	}
}
