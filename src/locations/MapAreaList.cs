/*
 * Holds one user's map areas keyed by area id, with queries for closed areas and opened state, and
 * a Dispose that asks each area to dispose its view before clearing the set.
 */
using System.Collections.Generic;

namespace Brirerix.locations
{
    public class MapAreaList
    {
        public readonly Dictionary<int, MapArea> Areas = new Dictionary<int, MapArea>();

        public List<MapArea> ClosedAreas
        {
            get
            {
                // A new list is built on every read, so callers can change it without touching
                // Areas.
                List<MapArea> areas = new List<MapArea>();
                foreach (MapArea mapArea in Areas.Values)
                {
                    if (!mapArea.IsOpened)
                        areas.Add(mapArea);
                }
                return areas;
            }
        }

        public void AddMapArea(MapArea mapArea)
        {
            // A second area with the same id replaces the first.
            Areas[mapArea.Id] = mapArea;
        }

        public MapArea GetAreaById(int id)
        {
            Areas.TryGetValue(id, out MapArea area);
            return area;
        }

        public bool IsAreaOpened(int id)
        {
            MapArea area = GetAreaById(id);
            // An id with no stored area counts as opened.
            return area == null || area.IsOpened;
        }

        public void Dispose()
        {
            if (Areas.Count == 0) return;

            foreach (MapArea area in Areas.Values)
                area.DisposeView();

            Areas.Clear();
        }
    }
}
