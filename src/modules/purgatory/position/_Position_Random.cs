/*
 * Searches the whole current grid for a free point for the object and returns it as a cell index,
 * or null when the search returns the zero point.
 */
using Glib.utils;
using Brirerix.confs.map;
using Brirerix.locations;
using Brirerix.modules.purgatory.model;
using Brirerix.utils;

namespace Brirerix.modules.purgatory.position {
	public class _Position_Random : _Position_Base {

		public override IntObject getPosition(PurgatoryItem data, bool onlyFree) {
			GameGrid  grid = locations.Current.Grid;
			var info       = BrirerixObjectsInfo.GetObjectInfo(data.obj.id);
			IntPoint location = grid.findFreeDeployObjectPoint(info, grid.Bounds, false);

			if (location.IsZero == false) {
				return new IntObject(Mat.coorsToIndex(location.X, location.Y, Settings.GLOBAL_MAP_WIDTH));
			}

			return null;
		}
	}

}
