/*
 * A keyed list of region layouts chosen by region count; a count past the end uses the last entry.
 */
using System.Collections.Generic;

namespace Brirerix.confs.map {
	public class MapRegionsInfo {
		public string key;
		public List<MapRegionInfo> items = new List<MapRegionInfo>();
		
		public virtual MapRegionInfo getItem(int regionsCount) {
			return (regionsCount < items.Count) ? items[regionsCount] : items[items.Count-1];
		}
	}
}
