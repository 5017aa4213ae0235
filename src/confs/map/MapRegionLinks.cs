/*
 * Holds region links in a list indexed directly by region id, with no fallback.
 */
using System.Collections.Generic;

namespace Brirerix.confs.map {
	public class MapRegionLinks {
		public List<MapRegionLink> items = new List<MapRegionLink>();
		
		public virtual MapRegionLink getItem(int regionId) {
			return items[regionId];
		}
	}
}
