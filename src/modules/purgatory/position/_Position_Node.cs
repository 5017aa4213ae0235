/*
 * Treats the position info as a cell index and returns it unchanged when the object fits there.
 */
using Glib.utils;
using Brirerix.confs;
using Brirerix.model.proxy;
using Brirerix.modules.purgatory.model;
using Brirerix.utils;

namespace Brirerix.modules.purgatory.position {
	public class _Position_Node : _Position_Base {

		public override IntObject getPosition(PurgatoryItem data, bool onlyFree) {
			// int.Parse throws if the info is missing or not a whole number.
			int val    = int.Parse(data.positionInfo);
			int coor_x = Mat.indexToX(val, Settings.GLOBAL_MAP_WIDTH);
			int coor_y = Mat.indexToY(val, Settings.GLOBAL_MAP_WIDTH);

			ObjectInfo info = this.BrirerixObjectsInfo.GetObjectInfo(data.obj.id);
			// The object's footprint starts at the decoded cell. With onlyFree false the fit check
			// is skipped and the index is returned as is.
			IntRectangle r  = new IntRectangle(coor_x, coor_y, info.SizeX, info.SizeY);
			if (onlyFree == false || locations.Current.Grid.canPlace(r, info.MapLayer, info.BufferZoneSize, false)) {
				return new IntObject(val);
			}
			
			return null;
		}
	}

}
