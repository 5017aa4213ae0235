/*
 * Holds a plain list of UI region entries, with no lookup logic.
 */
using System.Collections.Generic;

namespace Brirerix.confs.map {
	public class MapUIRegionsInfo {
		public List<MapUIRegionInfo> items = new List<MapUIRegionInfo>();
	}
}
