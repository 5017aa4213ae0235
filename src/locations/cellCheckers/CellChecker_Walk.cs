/*
 * Judges whether grid cells are walkable, for the path finder and for direct checks.
 * checkPathPoint looks up coordinates in grid and then applies checkCell, which rejects missing
 * cells, points inside the optional no-walk zone, and occupied cells.
 */
using Brirerix.confs.map;
using Glib.mapGrid;
using Glib.pathFinder;

namespace Brirerix.locations.cellCheckers
{
	public class CellChecker_Walk : IGridCellChecker, IPathFinderContext
	{
		public	MapZoneInfo noWalkZone;
		/// <summary>
		/// Must be set before checkPathPoint is called.
		/// </summary>
		public IGrid grid;

		public virtual bool checkCell(IGridCell cell)
		{
			if (cell == null)
			{
				return false;
			}

			if(noWalkZone != null && noWalkZone.ContainsPoint(cell.X, cell.Y))
			{
				return false;
			}

			// Objects on the walkers layer or the objects layer both block walking.
			return !cell.HasObjectAtLayer(GameGrid.LayerWalkers) && !cell.HasObjectAtLayer(GameGrid.LayerObjects);
		}

		public bool checkPathPoint(int x, int y)
		{
			IGridCell cell = this.grid.GetCell(x, y);
			return cell != null && this.checkCell(cell);
		}

	}
}
