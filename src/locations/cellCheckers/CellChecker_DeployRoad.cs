using Glib.mapGrid;

namespace Brirerix.locations.cellCheckers
{
	public class CellChecker_DeployRoad : IGridCellChecker
	{
		public IGridCellChecker areaCellChecker;
		public virtual bool checkCell(IGridCell cell)
		{
			// Any buffer-zone coverage rules out a road, before any layer or area test.
			if(cell.BufferZoneCount != 0){
				return false;
			}


			if (cell.IsEmpty)
			{
				// Empty cells skip the roads layer test; a null area checker accepts every area.
				return areaCellChecker == null || areaCellChecker.checkCell(cell);
			}
			return !cell.HasObjectAtLayer(GameGrid.LayerRoads) && (areaCellChecker == null || areaCellChecker.checkCell(cell));
		}
	}
}
