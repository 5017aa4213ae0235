/*
 * Holds the parsed map configuration and answers lookups on it: map areas by id and by grid cell,
 * zones by id, region groups, region links and UI region descriptions. AddMapAreaInfo keeps a
 * dictionary and a cell grid in step, so point queries read one cell instead of scanning
 * rectangles. Each Add method must run before the matching Get. GetUIRegionsInfo throws rather
 * than returning nothing, so callers check HasUIRegionInfo first when an id may be absent. The
 * small classes at the end are plain data holders for region costs, UI settings and links.
 */
using Glib.nk.utils;
using System.Collections.Generic;
using System;
using Glib.utils;
using Brirerix.confs.utils;
using Brirerix.items;
using Brirerix.objects;
using Brirerix.conditions;

namespace Brirerix.confs
{
	namespace map
	{
        public class MapAreaInfoManager
        {
            public readonly DGrid<ZModel> ZMap = new DGrid<ZModel>();
            private Dictionary<string, MapZoneInfo> _mapZones = new Dictionary<string, MapZoneInfo>();
            public Dictionary<int, MapAreaInfo> MapAreaInfoMap { get; private set; } = new Dictionary<int, MapAreaInfo>();
            private DGrid<MapAreaInfo> _areasGrid = new DGrid<MapAreaInfo>();

            private Dictionary<string, MapRegionsInfo> _regionsInfo = new Dictionary<string, MapRegionsInfo>();
            private Dictionary<int, MapUIRegionInfo> _regionsUIInfo = new Dictionary<int, MapUIRegionInfo>();

            private Dictionary<string, List<int>> _regionsGroup = new Dictionary<string, List<int>>();
            /// <summary>
            /// Returns the dictionary itself, so callers can add and change groups through it.
            /// </summary>
            public Dictionary<string, List<int>> RegionsGroup
            {
                get { return _regionsGroup; }
            }
            
            private Dictionary<int, MapRegionLink> _regionLinks = new Dictionary<int, MapRegionLink>();
            public Dictionary<int, MapRegionLink> RegionLinks
            {
                get { return _regionLinks; }
            }

            public List<int> GetRegionIdsByKey(string regionKey)
            {
                return _regionsGroup.Get(regionKey);
            }

            public void AddMapAreaInfo(MapAreaInfo info)
            {
                // The first info registered for an id wins. A later one with the same id is
                // ignored entirely, and its rectangles are not painted into the grid.
                if (MapAreaInfoMap.ContainsKey(info.Id))
                    return;

                MapAreaInfoMap[info.Id] = info;
                // Paints every cell of every rectangle with this info, half-open on the right and
                // bottom. A rect at x 2, y 3 with width 2 and height 1 fills cells (2,3) and
                // (3,3). Where rectangles of different areas overlap, the area added last owns the
                // cell.
                foreach (var rect in info.Rects)
                    for (int y = rect.y; y < rect.y + rect.height; y++)
                        for (int x = rect.x; x < rect.x + rect.width; x++)
                            _areasGrid.set(x, y, info);
            }

            public MapAreaInfo GetMapAreaInfo(int id)
            {
                return MapAreaInfoMap.Get(id);
            }

            public void AddRegionsInfo(MapRegionsInfo regionsInfo)
            {
                // Replaces any earlier entry with the same key, unlike AddMapAreaInfo, which keeps
                // the first.
                _regionsInfo[regionsInfo.key] = regionsInfo;
            }

            public MapRegionsInfo GetRegionsInfo(string key)
            {
                return _regionsInfo.Get(key);
            }

            public void AddUIRegionsInfo(MapUIRegionsInfo regionsInfo)
            {

                // Splits each configured item into one entry per region id. Each entry holds only
                // that id plus the item's text fields, so a lookup by id needs no search through
                // the group lists.
                for (int i = 0; i < regionsInfo.items.Count; i++)
                {
                    for (int j = 0; j < regionsInfo.items[i].regionsIDs.Count; j++)
                    {
                        var id = regionsInfo.items[i].regionsIDs[j];
                        if(!_regionsUIInfo.ContainsKey(id))
                        {
                            _regionsUIInfo[id] = new MapUIRegionInfo
                            {
                                regionsIDs = new List<int>{id},
                                post_link = regionsInfo.items[i].post_link,
                                openUi = regionsInfo.items[i].openUi,
                                anonsUi = regionsInfo.items[i].anonsUi,
                                desc = regionsInfo.items[i].desc
                            };
                        }
                        else
                        {
                            // An id seen before, in this call or an earlier one, throws. Entries
                            // added before the duplicate stay in the dictionary.
                            throw new Exception("addUIRegionsInfo: дублирование ID региона: " + id );
                        }
                    }
                }
            }

            public bool HasUIRegionInfo(int regionId)
            {
                return _regionsUIInfo.ContainsKey(regionId);
            }

            public MapUIRegionInfo GetUIRegionsInfo(int regionId)
            {
                if (_regionsUIInfo.ContainsKey(regionId))
                    return _regionsUIInfo[regionId];
                else
                    throw new Exception("getUIRegionsInfo: отсутствующий ID региона: " + regionId);
            }

            public void AddZone(MapZoneInfo zone)
            {
                // A later zone with the same id replaces the earlier one.
                _mapZones[zone.Id] = zone;
            }

            public MapZoneInfo GetMapZone(string id)
            {
                return _mapZones.Get(id);
            }

            public MapAreaInfo GetMapAreaInfoInPoint(int x, int y)
            {
                // Negative coordinates are rejected here, before the grid is consulted.
                if (x < 0 || y < 0)
                    return null;
                return _areasGrid.get(x, y);
            }

            public bool IsObjectInZone(BrirerixObjectModel model, string zoneId)
            {
                // The test uses the object's full footprint, so an object only partly inside the
                // zone's rectangles is reported as outside.
                var r = new IntRectangle(model.X, model.Y, model.Width, model.Height);
                return GetMapZone(zoneId).ContainsRectangle(r);
            }

        }

        public class MapRegionInfo
        {
            public int id;
            public List<ItemPoint> cost;
            public ConditionsGroup conditions;
        }
        
        public class MapUIRegionInfo
        {
            public List<int> regionsIDs = new List<int>();
            public string post_link;
            /// <summary>
            /// These three default to empty strings, while post_link starts as null.
            /// </summary>
            public string openUi = string.Empty;
            public string anonsUi = string.Empty;
            public string desc = string.Empty;
        }

        public class MapRegionLink
        {
            public int regionId;
            public ConditionsGroup conditions;
        }

    }
}
