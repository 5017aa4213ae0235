/*
 * Tracks the counts of plus drops still in flight, one entry per (type, id) pair. Adding merges
 * counts into an existing entry, completing subtracts and removes the entry at zero or below, and
 * HasDropPlus reports whether any entry remains.
 */
using System.Collections.Generic;
using Brirerix.items;

namespace Brirerix.controller.drop {
    public class DropProxy {

        List<ItemPoint> _currentPlusDrops = new List<ItemPoint>();

        public ItemPoint GetDropPlusItem(int type, int id) {
            foreach (ItemPoint item in _currentPlusDrops) {
                if (item.type == type && item.id == id) {
                    return item;
                }
            }
            return null;
        }

        public bool HasDropPlus() {
            return _currentPlusDrops.Count > 0;
        }

        public void AddPropPlus(ItemPoint item) {
            ItemPoint foundItem = GetDropPlusItem(item.type, item.id);
            if (foundItem != null) {
                foundItem.count += item.count;
                return;
            }
            // The stored object is the result of cloneItem, so later count changes go to the
            // proxy's entry rather than the item the caller passed in.
            _currentPlusDrops.Add(item.cloneItem());
        }

        public void RemovePropPlus(ItemPoint item) {
            _currentPlusDrops.Remove(item);
        }

        public void CompleteDropPlus(int type, int id, int count) {
            ItemPoint foundItem = GetDropPlusItem(type, id);
            if (foundItem != null) {
                // For example, adding (0, 2, 10) twice gives 20. Completing 10 leaves 10, and
                // completing 10 more removes the entry. A pair that is not pending is ignored.
                foundItem.count -= count;
                if (foundItem.count <= 0) {
                    RemovePropPlus(foundItem);
                }
            }
        }

    }

}
