/*
 * Defines the reputation house as award levels keyed by level number, each with the reputation it
 * requires, an award list and an icon.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.items;

namespace Brirerix.modules.rep.data {
    public class RepHouse {
        public Dictionary<int, RepHouseLevel> levels = new Dictionary<int, RepHouseLevel>();
        public virtual RepHouseLevel get_level(int level)
        {
            return levels.Get(level);
        }
    }

    public class RepHouseLevel
    {
        public int            rep;
        public List<ItemPoint> award;
        public string icon;
    }
}
