/*
 * Harvests one trash object. After its checks it locks the object, spends the input (buying it
 * first through ResourceCmds.CheckAndBuy if stock is short) and notifies the server. If the drop
 * contains an item of type 2, the reward waits for the server's reply. Otherwise the local drop is
 * granted at once and the reply goes to ServerSynchronizer. Granting plays a sound, flies and adds
 * the bonus, dispatches OnGetProfit and removes or modifies the object.
 */
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.sound;
using Brirerix.controller.storage;
using Brirerix.gameObjs;
using Brirerix.gameObjs.trash;
using Brirerix.gui.core;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.modules.profileOptions;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.objects;
using Brirerix.objects.cmds;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.controller.trash
{
    public class CmdTrashHarvest : ICommand
    {
        public ICommand Init(BrirerixObjectModel target, bool useMod)
        {
            Target = target;
            // This is an explicit cast: a module info of another type throws here, while a null
            // one reaches the check in execute.
            _trashInfo = (TrashInfo)Target.Info.MainModuleInfo;
            UseMod = useMod;
            return this;
        }

        public BrirerixObjectModel Target { get; private set; }

        public bool UseMod { get; private set; }

        public void execute()
        {
            if (Target.IsLocked ||
                Target.IsDestroyed)
            {
                return;
            }

            if (_trashInfo == null)
            {
                return;
            }

            if (Target.IsLocked || !_trashInfo.CheckCondition())
            {
                return;
            }

            // The lock stops this object from being harvested a second time; harvestCancel
            // releases it if the purchase is cancelled or stock is still short.
            Target.Lock("default");

            if (ResourceProxy.RealStore.check(_trashInfo.Input))
            {
                Harvest();
            }
            else
            {
                // After a purchase, Harvest runs as the success callback and harvestCancel as the
                // cancel callback.
                ResourceCmds.CheckAndBuy(_trashInfo.Input, NERTypes.TRASH(Target.Info.Id), Harvest, harvestCancel);
            }
        }

        private void harvestCancel()
        {
            Target?.Unlock("default");
        }

        private void Harvest()
        {
            // Checked again because this method also runs as the purchase callback, and stock may
            // still be short.
            if (!ResourceProxy.RealStore.check(_trashInfo.Input))
            {
                harvestCancel();
                return;
            }

            if (_trashInfo.HasInput)
            {
                ResourceCmds.Process(_trashInfo.Input, true);

                DropCmds.Minus(_trashInfo.Input, UIUtils.BrirerixObjectToWorldUI(Target));
            }

            List<ItemPoint> drop = Target.Info.Drop;
            // If the drop holds items of type 2, the reward comes from the server's Interact
            // reply; any other drop is granted locally right away.
            if (drop != null && ItemUtils.containsItemWithType(drop, 2))
            {
                NetBridgeTrash.Interact(Target.Uid).addOnce(_onActionComplete);
            }
            else
            {
                NetBridgeTrash.Interact(Target.Uid).addOnce(ServerSynchronizer.TrashHarvest(Target.Info.Id, drop));
                _onActionComplete(drop);
            }
        }

        private void _onActionComplete(List<ItemPoint> bonus)
        {
            // The object may be destroyed before a delayed server reply arrives; in that case
            // nothing is granted.
            if (Target.IsDestroyed)
            {
                return;
            }
            SoundCmds.Play(SoundProvider.GetTrashHarvest(Target.Info.Id));

            bonus = ItemUtils.formatItems(bonus);

            DropCmds.Plus(dropCallDataFactory.TrashBonus(bonus, UIUtils.BrirerixObjectToWorldUI(Target)));
            ResourceCmds.Process(bonus);
            BrirerixObjectSignals.OnGetProfit.dispatch(Target);

            // Sets the first-trash-removed option only the first time an object in the TRASH group
            // is removed.
            if (Target.Info.HasGroupId(ItemGroups.TRASH) && !ProfileOptions.firstTrashRemoved.isTrue())
            {
                ProfileOptions.firstTrashRemoved.change(true);
            }

            ObjectCmds.RemoveOrModify(Target);
        }

        private TrashInfo _trashInfo;

        [Inject]
        public ResourceProxy ResourceProxy;

        [Inject]
        public IResourceCmds ResourceCmds;

        [Inject]
        public IObjectCmds ObjectCmds;

        [Inject]
        public BrirerixObjectSignals BrirerixObjectSignals;

        [Inject]
        public INetBridge_GameObjectTrash NetBridgeTrash;

        [Inject]
        public IDropCmds DropCmds;

        [Inject]
        public UIUtils UIUtils;

        [Inject]
        public DropCallDataFactory dropCallDataFactory;

        [Inject]
        public ISoundCmds SoundCmds;

        [Inject]
        public SoundProvider SoundProvider;

        [Inject]
        public ProfileOptions ProfileOptions;

        [Inject]
        public ServerSynchronizer ServerSynchronizer;
    }
}
