/*
 * Answers map-area questions for the current location: which regions under a key are opened, which
 * region info fits the number opened, and whether points or rectangles lie in opened areas. Area
 * geometry comes from MapAreaInfoManager, and open state comes from the MapAreasProxy list for
 * LocationModule.LocationGid, which is re-read on each access.
 */
namespace Brirerix.model.provider
{
	using Brirerix.confs.map;
	using Brirerix.locations;
	using System;
	using System.Collections.Generic;
	using Mivotix.Di;

	public class MapAreaProvider
	{
		public MapAreaProvider()
		{
		}

		[Inject]
		public MapAreaInfoManager MapAreaInfoManager;
		[Inject]
		public ILocationModule LocationModule;
		[Inject]
		public MapAreasProxy MapAreasProxy;

		public MapAreaList CurrentAreas
		{
			get
			{
				// A negative LocationGid means there is no current location, so the result is
				// null.
				return LocationModule.LocationGid < 0 ? null : MapAreasProxy.GetMapAreaList(LocationModule.LocationGid);
			}
		}

		public List<int> GetOpenedRegions(string regionKey)
		{
			List<int> regions = new List<int>();
			var regionIds = MapAreaInfoManager.GetRegionIdsByKey(regionKey);
			if (regionIds == null || regionIds.Count <= 0)
			{
				return regions;
			}

			// With no current location, nothing counts as opened and the list stays empty.
			if (CurrentAreas == null)
			{
				return regions;
			}

			foreach (var regionId in regionIds)
			{
				if (CurrentAreas.IsAreaOpened(regionId))
				{
					regions.Add(regionId);
				}
			}

			return regions;
		}

		public int GetOpenedRegionsCount(string regionKey)
		{
			var list = GetOpenedRegions(regionKey);
			return list != null ? list.Count : 0;
		}

		public MapRegionInfo GetRegionInfo(MapArea mapArea)
		{
			if (mapArea?.Info == null)
			{
				return null;
			}

			var regionsInfo = MapAreaInfoManager.GetRegionsInfo(mapArea.Info.RegionKey);
			// The number of opened regions under the area's key is the argument to getItem, so
			// opening one more region selects the next entry.
			return regionsInfo.getItem(GetOpenedRegionsCount(mapArea.Info.RegionKey));
		}

		public MapArea GetAreaAtPoint(int x, int y)
		{
			var mapAreaInfo = MapAreaInfoManager.GetMapAreaInfoInPoint(x, y);
			return mapAreaInfo != null ? CurrentAreas?.GetAreaById(mapAreaInfo.Id) : null;
		}

		public bool CheckPointInOpenedArea(int x, int y)
		{
			var mapAreaInfo = MapAreaInfoManager.GetMapAreaInfoInPoint(x, y);
			if (mapAreaInfo == null)
			{
				// Points outside every area count as open, and so do points whose area is not in
				// the current list or when there is no location.
				return true;
			}

			var area = CurrentAreas?.GetAreaById(mapAreaInfo.Id);
			return area == null || area.IsOpened;
		}

		public bool CheckRectangleInOpenedArea(global::Glib.utils.IntRectangle r)
		{
			// Checks every cell in the range x to x+width and y to y+height, excluding the upper
			// ends, and stops at the first cell in a closed area; a zero or negative size returns
			// true.
			for (int xx = r.x, xEnd = r.x + r.width; xx < xEnd; xx++)
			{
				for (int yy = r.y, yEnd = r.y + r.height; yy < yEnd; yy++)
				{
					var mapAreaInfo = MapAreaInfoManager.GetMapAreaInfoInPoint(xx, yy);
					if (mapAreaInfo == null)
					{
						continue;
					}

					var area = CurrentAreas?.GetAreaById(mapAreaInfo.Id);
					if (area != null && !area.IsOpened)
					{
						return false;
					}
				}
			}

			return true;
		}
	}
}
