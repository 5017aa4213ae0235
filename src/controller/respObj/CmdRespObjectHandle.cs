/*
 * Harvests a respawn object and grants its loot. Harvest checks that the target is live and is a
 * RespObjectModel, locks it and sends Handle to the server. When the drop list is null or has no
 * item of type 2, the award is applied from that static list straight away and the server reply
 * goes to ServerSynchronizer. Otherwise _onUsed waits for the server to return the bonus items.
 * _onUsed formats the items, shows and credits them, fires the profit and handle signals and
 * finally removes or modifies the object.
 */
using System;
using System.Collections.Generic;
using Brirerix.controller.drop;
using Brirerix.controller.serverSynchronizer;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.respObj;
using Brirerix.modules.storage.model;
using Brirerix.net.bridge;
using Brirerix.objects;
using Brirerix.objects.cmds;
using Mivotix.Di;

namespace Brirerix.controller.respObj {
    public class CmdRespObjectHandle : CmdObjectHarvestBase {
        [Inject] public INetBridge_GameObjectResp Srv;
        [Inject] public IDropCmds DropCmds;
        [Inject] public RespObjectSignals RespObjectSignals;
        [Inject] public DropCallDataFactory dropCallDataFactory;
        [Inject] public ServerSynchronizer ServerSynchronizer;

        protected override void Harvest() {
            if (Target.IsDestroyed) {
                return;
            }

            base.Harvest();

            if (!(Target is RespObjectModel)) {
                // Runs after base.Harvest, so the base step has already happened before a wrong
                // target type throws.
                throw new Exception("objectModel is not RespObjectModel");
            }

            Target.Lock("default");

            var lootList = Target.Info.Drop;
            if (lootList == null || !ItemUtils.containsItemWithType(lootList, 2)) {
                Srv.Handle(Target.Uid)
                    .addOnce(ServerSynchronizer.RespObjHarvest(Target.Info.Id, lootList));
                _onUsed(lootList);
            } else {
                Srv.Handle(Target.Uid)
                    .addOnce(_onUsed);
            }
        }

        private void _onUsed(List<ItemPoint> bonus) {
            // The server reply may arrive after the object was destroyed; then no award is given.
            if (Target.IsDestroyed) {
                return;
            }

            bonus = ItemUtils.formatItems(bonus, true);
            DropCmds.Plus(dropCallDataFactory.Plus(DropPlusCallTypes.CraftingAward, bonus, null));
            ResourceCmds.Process(bonus, false, true);
            BrirerixObjectSignals.OnGetProfit.dispatch(Target);
            RespObjectSignals.OnHandle.dispatch(Target as RespObjectModel);

            ObjectCmds.RemoveOrModify(Target);
        }
    }
}
