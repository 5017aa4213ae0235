/*
 * Keeps an upgrade-available flag on storage objects in step with whether their storage can be
 * upgraded. At init it maps every item id in each storage's last-level cost to that storage's id,
 * then listens for processed items. When a processed item is in the map, updateFlag runs on the
 * first object in _mediators whose main module is that storage. updateFlag asks
 * StorageProxyProvider whether the upgrade is possible, stores the result per storage id, and adds
 * or removes the flag. init has to run first, because the map and the signal subscription are set
 * up there.
 */
using System.Collections.Generic;
using Brirerix.gameObjs.storage;
using Brirerix.gui.core;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.modules.resource;
using Brirerix.modules.storage.model;
using Brirerix.model.proxy;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.flags
{
    public class FlagsStorage : FlagsController
    {
        [Inject] public StorageProxyProvider StorageProxyProvider;
        [Inject] public StorageProxy StorageProxy;
        [Inject] public ResourceSignals ResourceSignals;

        /// <summary>
        /// Last known CanUpgrade result for each storage id, shared by every object that belongs to
        /// the same storage.
        /// </summary>
        private Dictionary<int, bool> _canUpgradeFlags = new Dictionary<int, bool>();
        /// <summary>
        /// Maps an item uniqId to a storage id. An item that appears in the costs of several
        /// storages maps to the storage iterated last.
        /// </summary>
        private Dictionary<string, int> _storageIds = new Dictionary<string, int>();

        protected override void init()
        {
            var storages = StorageProxy.GetStorages();
            foreach (var storageModel in storages)
            {
                // Only the last level is used. For example, with three levels the cost of index 2
                // is mapped. A storage with null or empty levels adds no ids.
                StorageModelLevel level = (storageModel.levels != null && storageModel.levels.Count > 0)
                    ? storageModel.levels[storageModel.levels.Count - 1]
                    : null;
                if (level != null && level.cost != null)
                {
                    foreach (ItemPoint itemPoint in level.cost)
                    {
                        _storageIds[itemPoint.uniqId] = storageModel.id;
                    }
                }
            }

            // From here on, each processed item runs onProcessItem against the map built above.
            ResourceSignals.PROCESS_ITEM.add(onProcessItem);
        }

        private void onProcessItem(ItemPoint item)
        {
            if (item == null) return;

            string uid = item.uniqId;

            // Items that are not in any storage's last-level cost are ignored.
            if (!_storageIds.ContainsKey(uid)) return;

            int storageId = _storageIds[uid];

            // The loop stops at the first match, so when several objects share a storage id only
            // one of them is refreshed per item.
            foreach (var model in _mediators.Keys)
            {
                StorageModuleInfo storageInfo = model.Info.MainModuleInfo as StorageModuleInfo;
                if (storageInfo != null && storageInfo.Id == storageId)
                {
                    updateFlag(model);
                    break;
                }
            }
        }

        /// <summary>
        /// Objects whose main module is not a StorageModuleInfo are left untouched.
        /// </summary>
        protected override void updateFlag(BrirerixObjectModel model)
        {
            StorageModuleInfo storageInfo = model.Info.MainModuleInfo as StorageModuleInfo;

            if (storageInfo != null)
            {
                bool newFlag = StorageProxyProvider.CanUpgrade(storageInfo.Id);
                // The flag is removed only when the upgrade state changes, and added whenever an
                // upgrade is possible so every object for the storage shows it.
                if (newFlag || !_canUpgradeFlags.ContainsKey(storageInfo.Id) || _canUpgradeFlags[storageInfo.Id] != newFlag)
                {
                    _canUpgradeFlags[storageInfo.Id] = newFlag;
                    if (newFlag)
                    {
                        addFlag(model, UIFlagData.FlagKeys.Default);
                    }
                    else
                    {
                        removeFlag(model);
                    }
                }
            }
        }

        /// <summary>
        /// Every flag key gets the same storage flag root data.
        /// </summary>
        protected override UIRootData initRootData(UIFlagData.FlagKeys key)
        {
            return UIDataUtils.StorageFlagData();
        }
    }
}
