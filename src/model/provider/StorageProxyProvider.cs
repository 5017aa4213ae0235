/*
 * Answers storage-capacity questions. It finds the storage an item belongs to by shared group,
 * takes busy space as the summed resource counts in that storage's groups, and decides whether an
 * item fits and which storages are full or can be upgraded. _itemStorages caches each item's
 * storage id, including -1 for none, by a key built from the item's id and type. _objectStorages
 * maps storage ids to object ids in the current location. Nothing here clears either cache.
 */
using System.Collections.Generic;
using Mivotix.Di;
using System.Linq;
using Brirerix.confs;
using Brirerix.gameObjs.storage;
using Brirerix.items;
using Brirerix.locations;
using Brirerix.model.items;
using Brirerix.model.proxy;
using Brirerix.modules.storage.model;
using Brirerix.objects;

namespace Brirerix.model.provider
{
    public class StorageProxyProvider
    {
        [Inject] public proxy.StorageProxy StorageProxy;
        [Inject] public ResourceProxy             Resource;
        [Inject] public ResourceProxyProvider     ResourceProxyProvider;
        [Inject] public IItemInfoProvider         ItemInfoProvider;
        [Inject] public BoxProxy                  BoxProxy;
        [Inject] public ILocationModule           LocationModule;

        private Dictionary<string, int> _itemStorages = new Dictionary<string, int>();
        private Dictionary<int, int> _objectStorages = new Dictionary<int, int>();

        /// <summary>
        /// A null item always fits, and a box depends on free box slots. Any other item fits if its
        /// count plus the storage's busy space does not exceed the current level capacity, and
        /// items with no storage always fit. Example: busy 40 with capacity 50 rejects 15 but
        /// accepts 10.
        /// </summary>
        public bool IsCanToAdd(ItemPoint item)
        {
            if (item == null) return true;
            if (item.type == ItemType.BOX) return BoxProxy.EmptySlotsCount() > 0;
            
            Dictionary<int, int> totalSpaceToAddByStorage = new Dictionary<int, int>();

            int storageId = GetStorageId(item);
            if (storageId >= 0)
            {
                totalSpaceToAddByStorage[storageId] =
                    (totalSpaceToAddByStorage.ContainsKey(storageId) ? totalSpaceToAddByStorage[storageId] : BusySpace(storageId)) +
                    item.count;
            }

            foreach (int totalStorageId in totalSpaceToAddByStorage.Keys)
            {
                var spaceToAdd = totalSpaceToAddByStorage[totalStorageId];
                if (spaceToAdd > StorageProxy.GetModel(totalStorageId).current_level.capacity)
                    return false;
            }
            
            return true;
        }

        /// <summary>
        /// Returns the first storage whose next-level cost contains the item's type and id, or -1.
        /// Storages with no next level are skipped.
        /// </summary>
        public int GetStorageIdByUpgradeItem(ItemPoint item)
        {
            if (item == null) return -1;
            Dictionary<int, StorageModel>.ValueCollection storages = StorageProxy.GetStorages();

            foreach (StorageModel storageModel in storages)
            {
                List<ItemPoint> cost = storageModel.next_level != null ? storageModel.next_level.cost : null;
                if (cost != null && ItemUtils.containsItem(item.type, item.id, cost))
                {
                    return storageModel.id;
                }
            }

            return -1;
        }

        /// <summary>
        /// Returns ItemId.EMPTY when the storage is missing or holds no matching item.
        /// </summary>
        public int GetMaxCountElementId(int storageId)
        {
            StorageModel storageModel = StorageProxy.GetModel(storageId);
            if (storageModel == null) return ItemId.EMPTY;
            ItemPoint maxItem = ResourceProxyProvider.GetItemWithMaxCount(storageModel.groups);

            return maxItem?.id ?? ItemId.EMPTY;
        }

        public int BusySpace(int id)
        {
            StorageModel storageModel = StorageProxy.GetModel(id);

            // An unknown storage counts as 0 busy.
            return storageModel != null ? ResourceProxyProvider.GetCountByGroups(storageModel.groups) : 0;
        }

        public int FreeSpace(int id)
        {
            // Goes negative when a storage holds more than its total space.
            return (StorageProxy.TotalSpace(id) - BusySpace(id));
        }

        /// <summary>
        /// Returns the first storage, in enumeration order, with no free space, or -1.
        /// </summary>
        public int GetFullStorageId()
        {
            Dictionary<int, StorageModel>.ValueCollection storages = StorageProxy.GetStorages();

            foreach (StorageModel storageModel in storages)
            {
                if (FreeSpace(storageModel.id) <= 0) return storageModel.id;
            }
            
            return -1;
        }

        public List<int> GetFullStorageIds()
        {
            Dictionary<int, StorageModel>.ValueCollection storages = StorageProxy.GetStorages();
            var res = storages.Select(model => model.id).Where(id => FreeSpace(id) <= 0).ToList();
            // Returns null rather than an empty list when no storage is full.
            return res.Count > 0 ? res : null;
        }

        /// <summary>
        /// The model is used without a null check, and a storage with no next level cannot be
        /// upgraded.
        /// </summary>
        public bool CanUpgrade(int id)
        {
            StorageModel storageModel = StorageProxy.GetModel(id);
            if (storageModel.next_level != null)
            {
                List<ItemPoint> costs = storageModel.next_level.cost;
                return Resource.RealStore.check(costs);
            }

            return false;
        }

        public int GetStorageId(ItemPoint item)
        {
            if (item == null) return -1;
            return GetStorageId(item.type, item.id);
        }

        /// <summary>
        /// Scans storages in enumeration order and stores the first one whose groups overlap the
        /// item's info groups. The item's info is used without a null check. The -1 result is
        /// cached too, so an item with no storage is not rescanned.
        /// </summary>
        public int GetStorageId(int aItemType, int aItemId)
        {
            var key = ItemPoint.buildUniqId(aItemId, aItemType);
            if (!_itemStorages.ContainsKey(key))
            {
                int id = -1;
                Dictionary<int, StorageModel>.ValueCollection storageModels = StorageProxy.GetStorages();
                foreach (StorageModel storageModel in storageModels)
                {
                    if (ItemInfoProvider.getInfo(aItemType, aItemId).HasSomeGroup(storageModel.groups))
                    {
                        id = storageModel.id;
                        break;
                    }
                }

                _itemStorages[key] = id;
            }

            return _itemStorages[key];
        }

        /// <summary>
        /// Once filled, the map is never rescanned, even if LocationModule.Current changes. If the
        /// first scan finds no storage objects, the map stays empty and the next call scans again.
        /// Objects without StorageModuleInfo are skipped, and for a repeated storage id the last
        /// object seen wins.
        /// </summary>
        public int GetStorageObjectId(int storageId)
        {
            if (_objectStorages.Count > 0)
            {
                return _objectStorages.ContainsKey(storageId) ? _objectStorages[storageId] : -1;
            }

            List<BrirerixObjectModel> storageObjects = LocationModule.Current.GetObjectsByType(ModuleId.STORAGE.key);

            foreach (BrirerixObjectModel brirerixObject in storageObjects)
            {
                StorageModuleInfo storageInfo = brirerixObject.Info.GetModuleInfo<StorageModuleInfo>();
                if (storageInfo == null) continue;
                
                _objectStorages[storageInfo.Id] = storageInfo.ObjectId;
            }

            return _objectStorages.ContainsKey(storageId) ? _objectStorages[storageId] : -1;
        }

        /// <summary>
        /// Each item is checked alone against current occupancy, not added up: two items of 8 into
        /// a storage with 10 free space both pass. Returns the first item that does not fit, or
        /// null.
        /// </summary>
        public ItemPoint HasCantToAddItem(List<ItemPoint> items)
        {
            if (items == null || items.Count == 0) return null;

            foreach (ItemPoint item in items)
            {
                bool res = IsCanToAdd(item);
                if (!res) return item;
            }

            return null;
        }
    }
}
