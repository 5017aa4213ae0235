/*
 * Finds a free point for the object inside a rectangle given in the position info and returns it
 * as a cell index, or null if none is found.
 */
using System;

using Glib.utils;
using Brirerix.confs;
using Brirerix.confs.map;
using Brirerix.modules.purgatory.model;
using Brirerix.model.proxy;
using Brirerix.utils;

namespace Brirerix.modules.purgatory.position {
	public class _Position_Rect : _Position_Base {

		public override IntObject getPosition(PurgatoryItem data, bool onlyFree) {

			// Only the part after the first slash is read, as x,y,width,height: "z/5,6,10,4" gives
			// a 10 by 4 area at 5,6. Fewer parts or non-numeric values throw.
			string[] parts = data.positionInfo.Split('/');
			string[] pos   = parts[1].Split(',');
			
			var area = new IntRectangle(int.Parse(pos[0]), int.Parse(pos[1]), int.Parse(pos[2]), int.Parse(pos[3]));

			var info         = BrirerixObjectsInfo.GetObjectInfo(data.obj.id);
			IntPoint obj_loc = locations.Current.Grid.findFreeDeployObjectPoint(info, area, false);

			if (obj_loc.IsZero == false) {
				return new IntObject(Mat.coorsToIndex(obj_loc.X, obj_loc.Y, Settings.GLOBAL_MAP_WIDTH));
			}
			return null;
		}
	}
	
}
