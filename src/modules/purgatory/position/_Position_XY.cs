/*
 * Takes a fixed x/y position from the info and returns its cell index when the object fits there.
 */
using System;

using Glib.utils;
using Brirerix.confs;
using Brirerix.model.proxy;
using Brirerix.modules.purgatory.model;
using Brirerix.utils;

namespace Brirerix.modules.purgatory.position {
	public class _Position_XY : _Position_Base {

		public override IntObject getPosition(PurgatoryItem data, bool onlyFree) {
			// parse position info
			string[] pos = data.positionInfo.Split('/');
			// Info has the form "x/y", so "12/7" gives x 12 and y 7; a missing part or a
			// non-number throws.
			int coor_x = int.Parse(pos[0]);
			int coor_y = int.Parse(pos[1]);

			int ind = Mat.coorsToIndex(coor_x, coor_y, Settings.GLOBAL_MAP_WIDTH);

			// check position
			ObjectInfo info = BrirerixObjectsInfo.GetObjectInfo(data.obj.id);
			IntRectangle r  = new IntRectangle(coor_x, coor_y, info.SizeX, info.SizeY);

			// With onlyFree false the index is returned without checking the grid; otherwise the
			// object's full footprint must be placeable.
			if (onlyFree == false || locations.Current.Grid.canPlace(r, info.MapLayer, info.BufferZoneSize, false)) {
				return new IntObject(ind);
			}
			return null;
		}
	}

}
