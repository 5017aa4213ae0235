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
				// Empty cells skip the layer 4 test; a null area checker accepts every area.
				return areaCellChecker == null || areaCellChecker.checkCell(cell);
			}
			return !cell.HasObjectAtLayer(4) && (areaCellChecker == null || areaCellChecker.checkCell(cell));
		}
	}
}
