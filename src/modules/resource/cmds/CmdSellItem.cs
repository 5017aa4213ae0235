/*
 * Sells an item the player holds enough of. It subtracts the item through Process with negative
 * set and plays a loss drop at the drop position. It works out the reward as the item's "market"
 * costs multiplied by the sold count and sends the sale to the server with a ServerSynchronizer
 * callback. It then credits the reward and plays a gain drop straight away, without waiting for
 * the server reply.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.confs;
using Brirerix.controller.drop;
using Brirerix.controller.serverSynchronizer;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.provider;
using Brirerix.modules.profileOptions;
using Brirerix.net.bridge;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.modules.resource.cmds {
    public class CmdSellItem : Command {
        [Inject] public ResourceProxy ResourceProxy;
        [Inject] public IResourceCmds ResourceCmds;
        [Inject] public INetBridge_Utils Srv;
        [Inject] public IDropCmds DropCmds;
        [Inject] public ProfileOptions ProfileOptions;
        [Inject] public DropCallDataFactory dropCallDataFactory;
        [Inject] public ServerSynchronizer ServerSynchronizer;
        [Inject] public IItemInfoProvider ItemInfoProvider;
        
        private ItemPoint _item;
        private Vector3 _dropPosition;
        
        public CmdSellItem Init(ItemPoint item, Vector3 dropPosition) {
            _dropPosition = dropPosition;
            _item = item;
            return this;
        }

        public override void execute() {
            base.execute();
            // A null item, or a count above what the real store holds, does nothing.
            if (_item == null || this._item.count > ResourceProxy.RealStore.GetCount(_item)) return;
            this.ResourceCmds.Process(_item, true);
            DropCmds.Minus(new List<ItemPoint>() {_item}, this._dropPosition);
            var info = ItemInfoProvider.getElementInfo(_item.id);
            var costs = info.GetCosts("market");
            // Example: a market cost of 10 coins and a sold count of 3 gives an award of 30 coins.
            costs = ItemUtils.multiplication(costs, _item.count);
            Srv.SellElements(_item).addOnce(ServerSynchronizer.SynchSellItems(_item,costs));
            // Runs right after the request is sent, not when the server answers.
            requestComplete(costs);
        }

        private void requestComplete(List<ItemPoint> award) {
            this.ResourceCmds.Process(award);
            DropCmds.Plus(dropCallDataFactory.StorageSellPlus(award, _dropPosition));
        }
    }
}
