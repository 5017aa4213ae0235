/*
 * Accepts a grid cell exactly when the map area provider reports its coordinates inside an opened
 * area.
 */
using Glib.mapGrid;
using Brirerix.model.provider;

namespace Brirerix.locations.cellCheckers
{
	public class CellChecker_OpenArea : IGridCellChecker
	{
		private MapAreaProvider _mapAreaProvider;

		/// <summary>
		/// The provider must not be null, since checkCell uses it unchecked.
		/// </summary>
		public CellChecker_OpenArea (MapAreaProvider mapArea)
		{
			_mapAreaProvider = mapArea;
		}

		public virtual bool checkCell(IGridCell cell)
		{
			return _mapAreaProvider.CheckPointInOpenedArea(cell.X, cell.Y);
		}
	}
}
