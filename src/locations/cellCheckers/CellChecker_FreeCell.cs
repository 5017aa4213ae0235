/*
 * Accepts a cell only when no buffer zone covers it, nothing sits on the chosen layer, and the
 * optional area checker also accepts it.
 */
namespace Brirerix.locations.cellCheckers
{
    using global::Glib.mapGrid;

    public class CellChecker_FreeCell : IGridCellChecker
    {
        public IGridCellChecker areaCellChecker;
        public Brirerix.confs.map.MapZoneInfo MapZoneInfo;
        /// <summary>
        /// Defaults to the objects layer, but callers may test another layer.
        /// </summary>
        public int layer = GameGrid.LayerObjects;

        public virtual bool checkCell(IGridCell cell)
        {
			if(cell.BufferZoneCount != 0){
				return false;
			}

            return !cell.HasObjectAtLayer(this.layer) && (this.areaCellChecker == null || this.areaCellChecker.checkCell(cell));
        }
    }
}
