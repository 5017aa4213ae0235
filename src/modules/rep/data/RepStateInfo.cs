/*
 * Holds the player's reputation state: per-item states keyed by item id, an access flag, an
 * activation timestamp, and next_level, the house level whose award is claimed next. addUpgrade
 * replaces any entry with the same item id. getLevelIndex returns -1 for items without state,
 * matching the convention RepUtils uses.
 */
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.modules.rep.data {
    public class RepStateInfo : IAccessableInfo
    {
        public Dictionary<int, RepItemStateInfo> upgrades = new Dictionary<int, RepItemStateInfo>();

        private bool _isAccess = false;
        public virtual bool isAccess {
            get { return _isAccess; }
            set { _isAccess = value; }
        }

        public int timestampActivate;

        public virtual List<int> allItemIds
        {get
        {
            var res = new List<int>();
            foreach (var item in upgrades.Values)
            {
                res.Add(item.itemId);
            }
            return res;
        }}
        public int next_level;

        public virtual RepItemStateInfo getUpgrade(int itemId)
        {
            return upgrades.Get(itemId);
        }

        public virtual RepItemStateInfo addUpgrade(RepItemStateInfo upg)
        {
            upgrades[upg.itemId] = upg;
            return upg;
        }

        public virtual int getLevelIndex(int itemId)
        {
            return getUpgrade(itemId)?.levelIndex ?? -1;
        }
    }
}
