/*
 * Places an object inside the rectangles of a named map zone, the zone name being the item's
 * position info.
 */
using Brirerix.confs;
using Brirerix.confs.map;
using Brirerix.model.proxy;
using Brirerix.modules.purgatory.model;
using Brirerix.utils;

namespace Brirerix.modules.purgatory.position {
	public class _Position_Area : _Position_Base {

		public override IntObject getPosition(PurgatoryItem data, bool onlyFree) {
			string key = data.positionInfo;
			ObjectInfo info = this.BrirerixObjectsInfo.GetObjectInfo(data.obj.id);

			// get map zone info
			MapZoneInfo zone = this.areaInfoManager.GetMapZone(key);
			// An unknown zone, or a search result that is the zero point, yields null; otherwise
			// the point is turned into a single cell index using the global map width.
			if (zone != null) {
				// find location
				IntPoint obj_location = locations.Current.Grid.findFreeDeployObjectPointInRects(info, zone.Rects, false);

				if (obj_location.IsZero == false) {
					return new IntObject(Mat.coorsToIndex(obj_location.X, obj_location.Y, Settings.GLOBAL_MAP_WIDTH));
				}
			}
			return null;
		}
	}

}
