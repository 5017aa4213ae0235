/*
 * Defines an upgrade chain as levels keyed by index, each with a card count, a price list and a
 * rep value. An upgrade grants the difference in rep between consecutive levels. repItem wraps a
 * level's rep as a reputation item point.
 */
using System.Collections.Generic;
using Glib.utils;
using Brirerix.items;

namespace Brirerix.modules.rep.data {
    public class RepUpgrade {
        public Dictionary<int, RepUpgradeLevel> levels = new Dictionary<int, RepUpgradeLevel>();
        public int id;
        public virtual RepUpgradeLevel get_level(int index)
        {
            return levels.Get(index);
        }
    }

    public class RepUpgradeLevel
    {
        public int                        index;
        public int                        cards;
        public List<ItemPoint>             price;
        public int                        rep;
        public virtual ItemPoint repItem{get { return ItemUtils.reputation(rep); }}
    }
}
