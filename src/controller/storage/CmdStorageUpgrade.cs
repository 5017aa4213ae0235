/*
 * Upgrades a storage to its next level; storageId must be set before execute. The command either
 * charges a reduced cost and upgrades at once, or sends the full cost through
 * ResourceCmds.CheckAndBuy with _upgrade as the continuation. _upgrade deducts the cost, sends the
 * upgrade through srv, clears the almost-full mark, raises the level and completes the async
 * command.
 */
using Brirerix.comps;
using Brirerix.model.provider;
using Brirerix.modules.storage.model;
using Brirerix.controller.drop;
using Brirerix.items;
using Brirerix.model.proxy;
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.modules.resource;
using Brirerix.net.bridge;

namespace Brirerix.controller.storage
{
    public class CmdStorageUpgrade : AsyncCommand
    {
        [Mivotix.Di.Inject] public IResourceCmds ResourceCmds;
        [Mivotix.Di.Inject] public ResourceProxy ResourceProxy;
        [Mivotix.Di.Inject] public StorageProxy StorageProxy;
        [Mivotix.Di.Inject] public StorageProxyProvider StorageProxyProvider;

        [Mivotix.Di.Inject] public INetBridge_Utils srv;
        [Mivotix.Di.Inject] public SignalMng  signalsMng;
        [Mivotix.Di.Inject] public IDropCmds DropCmds;

        public int storageId;
        /// <summary>
        /// Kept in a field because _upgrade may run later, from the CheckAndBuy callback.
        /// </summary>
        private StorageModel storage;
        private List<ItemPoint> _cost;

        public CmdStorageUpgrade(){}

        public override void execute()
        {
            base.execute();

            storage = StorageProxy.GetModel(storageId);

            // A missing model or the absence of a next level fails the command.
            if (storage?.next_level != null)
            {
                // When HasAnyUpgrade is false and the storage is full or marked by
                // CmdCheckFullStorage, only the cost entries that RealStore.check accepts are
                // charged. For a cost of [A, B] where only A passes, the upgrade proceeds charging
                // just A.
                if (!StorageProxy.HasAnyUpgrade() && (StorageProxyProvider.FreeSpace(storageId) <= 0 || StorageProxy.AlmostFullStorageId == storageId))
                {
                    _cost = new List<ItemPoint>();
                    foreach (ItemPoint itemPoint in storage.next_level.cost)
                    {
                        if (ResourceProxy.RealStore.check(itemPoint))
                        {
                            _cost.Add(itemPoint);
                        }
                    }

                    _upgrade();
                }
                else
                {
                    _cost = storage.next_level.cost;
                    ResourceCmds.CheckAndBuy(_cost, NERTypes.UPGRADE_STORAGE, _upgrade);
                }
            }
            else
            {
                _execute_fail();
            }
        }

        private void _upgrade()
        {
            ResourceCmds.Process(_cost, true, true);
            DropCmds.Minus(_cost);

            srv.UpgradeStorage(storage.id);

            if (storage.id == StorageProxy.AlmostFullStorageId)
            {
                // Clearing the mark stops the next upgrade of this storage from taking the
                // reduced-cost branch on the strength of an old full warning.
                StorageProxy.AlmostFullStorageId = -1;
            }

            // The level is raised locally after the request and before the signal, so
            // STORAGE_UPGRADE listeners see the new level.
            storage.level++;
            signalsMng.STORAGE_UPGRADE.dispatch(storage.id);

            _execute_complete();
        }
    }
}
