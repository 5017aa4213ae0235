/*
 * Keeps a useable count for each item id. init seeds the counts and addToUseable adds to them, and
 * an id with no entry reads as 0.
 */
using System.Collections.Generic;
using Brirerix.confs;
using Brirerix.items;
using Brirerix.model.provider;
using Mivotix.Di;

namespace Brirerix.modules.resource {
    public class UsableManager : IUsableManager {
        private Dictionary<int, int> _useable = new Dictionary<int, int>();

        [Inject] public IItemInfoProvider itemInfoProvider;

        public void init(List<ItemPoint> useable) {
            if (useable == null || useable.Count <= 0) return;
            foreach (var usable in useable) {
                // Dictionary.Add throws on a duplicate id, so init expects distinct ids and
                // assumes nothing was recorded before it.
                _useable.Add(usable.id, usable.count);
            }
        }

        public int getUseableCount(int id) {
            return _useable.ContainsKey(id) ? _useable[id] : 0;
        }

        public void addToUseable(ItemPoint item) {
            // Only type 0 items whose element info has isUnique set are counted. The count is
            // added as passed, so a negative count lowers the total.
            if (item == null || item.type != 0 || !((ElementInfo)(object)itemInfoProvider.getInfo(item, true)).isUnique) return;
            _useable[item.id] = getUseableCount(item.id) + item.count;
        }
    }
}
