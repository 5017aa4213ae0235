/*
 * Answers counting and lookup queries over the items in ResourceProxy.RealStore, classifying each
 * item by group membership through the ItemInfo that ItemInfoProvider returns for it. Each method
 * walks the store's values on every call and caches nothing. GetCantBuyItems, GetResourcesByGroups
 * and GetItemByGroup return items passed through cloneItem, whereas GetItemWithMaxCount returns
 * the instance found in the store.
 */
using System.Collections.Generic;
using Mivotix.Di;
using Brirerix.confs;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.proxy;
using Brirerix.modules.resource;

namespace Brirerix.model.provider
{
    public class ResourceProxyProvider
    {
        [Inject] public proxy.ResourceProxy           ResourceProxy;
        [Inject] public IItemInfoProvider ItemInfoProvider;

        /// <summary>
        /// Sums the counts of items with a positive count whose info matches any of the given
        /// groups. Null entries and zero or negative counts are skipped, so an empty store or no
        /// match gives 0. Example: matching counts 3 and 5 give 8.
        /// </summary>
        public int GetCountByGroups(List<int> groups)
        {
            int result = 0;

            foreach (ItemPoint item in ResourceProxy.RealStore.Store.Values)
            {
                if (item != null)
                {
                    if (item.count > 0)
                    {
                        ItemInfo info = ItemInfoProvider.getInfo(item);

                        if (info.HasSomeGroup(groups)) result += item.count;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Works like GetCountByGroups but tests a single group id with HasGroupId instead of a
        /// list.
        /// </summary>
        public int GetCountByGroup(int groupId)
        {
            int result = 0;

            foreach (ItemPoint item in ResourceProxy.RealStore.Store.Values)
            {
                if (item != null)
                {
                    if (item.count > 0)
                    {
                        ItemInfo info = ItemInfoProvider.getInfo(item);

                        if (info.HasGroupId(groupId)) result += item.count;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Unlike the counting methods, zero-count items are not skipped, so an empty stack in the
        /// group yields a minimum of 0. The -1 start marks that nothing has matched yet, and the
        /// return maps that case to 0. Example: matching counts 4 and 2 give 2.
        /// </summary>
        public int GetMinItemCountByGroup(int groupId)
        {
            int result = -1;

            foreach (ItemPoint item in ResourceProxy.RealStore.Store.Values)
            {
                if (item != null)
                {
                    ItemInfo info = ItemInfoProvider.getInfo(item);

                    if (info.HasGroupId(groupId))
                    {
                        if (result == -1 || item.count < result)
                        {
                            result = item.count;
                        }
                    }
                }
            }

            return result == -1 ? 0 : result;
        }

        /// <summary>
        /// Returns null when nothing matches. Zero-count items take part, and because the
        /// comparison is a strict greater-than, a tie keeps the item met first.
        /// </summary>
        public ItemPoint GetItemWithMaxCount(List<int> groups)
        {
            ItemPoint result = null;

            foreach (ItemPoint item in ResourceProxy.RealStore.Store.Values)
            {
                if (item != null)
                {
                    ItemInfo info = ItemInfoProvider.getInfo(item);

                    if (info.HasSomeGroup(groups))
                    {
                        if (result == null || item.count > result.count)
                        {
                            result = item;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns null, not an empty list, both for a null input and when no item qualifies, so
        /// callers must check for null. The list is only created once the first item with a
        /// negative DiamondCost is found.
        /// </summary>
        public List<ItemPoint> GetCantBuyItems(List<ItemPoint> items)
        {
            if (items == null) return null;

            List<ItemPoint> result = null;

            for (int i = 0; i < items.Count; i++)
            {
                ItemPoint item = items[i];
                // Items with no element info are skipped.
                ElementInfo info = ItemInfoProvider.getElementInfo(item);
                if (info != null && info.DiamondCost < 0)
                {
                    if (result == null) result = new List<ItemPoint>();
                    result.Add(item.cloneItem());
                }
            }

            return result;
        }

        public List<ItemPoint> GetResourcesByGroups(List<int> storageModelGroups, bool ignoreEmpty = false)
        {
            return GetResourcesByGroups(ResourceProxy.RealStore, storageModelGroups, ignoreEmpty);
        }
        
        /// <summary>
        /// Items whose info is null are skipped. With ignoreEmpty false (the default), matching
        /// items are kept whatever their count. With it true, counts of 0 or less are dropped: a
        /// count of 0 is included in the first case and excluded in the second.
        /// </summary>
        public List<ItemPoint> GetResourcesByGroups(ResourceStore store, List<int> storageModelGroups, bool ignoreEmpty = false)
        {
            List<ItemPoint> result = new List<ItemPoint>();
            
            foreach (ItemPoint item in store.Store.Values)
            {
                ItemInfo info = ItemInfoProvider.getInfo(item);
                if (info != null && info.HasSomeGroup(storageModelGroups))
                {
                    if (item.count > 0 || ignoreEmpty == false)
                    {
                        result.Add(item.cloneItem());
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the first matching item with a positive count in store enumeration order, or
        /// null.
        /// </summary>
        public ItemPoint GetItemByGroup(int groupId)
        {
            foreach (ItemPoint item in ResourceProxy.RealStore.Store.Values)
            {
                if (item != null)
                {
                    if (item.count > 0)
                    {
                        ItemInfo info = ItemInfoProvider.getInfo(item);

                        if (info.HasGroupId(groupId)) return item.cloneItem();
                    }
                }
            }

            return null;
        }
    }
}
