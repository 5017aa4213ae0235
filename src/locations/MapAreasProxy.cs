/*
 * Lazily creates and keeps one MapAreaList for each user id.
 */
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.locations
{
    public class MapAreasProxy
    {
        private readonly Dictionary<int, MapAreaList> _mapAreas =
            new Dictionary<int, MapAreaList>();

        public MapAreaList GetMapAreaList(int user)
        {
            // Negative user ids get null instead of a list, so callers must handle null.
            if (user < 0) return null;

            if (!_mapAreas.ContainsKey(user))
            {
                _mapAreas[user] = new MapAreaList();
            }

            return _mapAreas.Get(user);
        }
    }
}
