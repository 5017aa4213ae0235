namespace Glib.mapGrid
{
	public interface IGrid
	{
		/// <summary>The cell, or null outside the grid.</summary>
		IGridCell GetCell(int x, int y);
	}
}
