/*
 * Runs the per-item reputation actions. The base ComRepItem binds to the rep module and requires
 * item_state and item_info to be set. ComRepItem_ReceiveDecor needs an owned object for an item
 * whose decor is not yet received; it marks the decor received, calls GetDecor and dispatches
 * STRUCT_RECEIVED on the reply. ComRepItem_Upgrade finds the current and next upgrade levels from
 * levelIndex and needs enough cards. It has the price bought through CheckAndBuy and calls
 * GetUpgrade. On success it processes the full cost, raises levelIndex, grants the reputation
 * difference and dispatches ITEM_UPGRADED.
 */
using Brirerix.comps;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.rep.data;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.utils.commands;
using System;
using System.Collections.Generic;
using Mivotix.Di;
using Brirerix.model.provider;

namespace Brirerix.modules.rep.com
{
    public class ComRepItem : ComModuleDepended
    {
        public RepItemStateInfo item_state;
        public data.RepItem item_info;

        [Inject]
        public INetBridge_Rep srv;

        [Inject]
        public RepModule rep;

        [Inject]
        public IMainModMng mainMod;

        [Inject]
        public ResourceProxy resources;

        [Inject]
        public IResourceCmds ResourceCmds;

        #region command lifecirlce

        protected override void _accept_module()
        {
            base._accept_module();
            module = rep;
        }

        protected override void _before_check_conditions()
        {
            base._before_check_conditions();

            if (item_state == null || item_info == null) throw new Exception("ComRepItem::execute failed");
        }

        #endregion
    }

    public class ComRepItem_ReceiveDecor : ComRepItem
    {
        [Inject]
        public SignalMng signal_mng;

        [Inject]
        public BrirerixObjectProvider BrirerixObjectProvider;

        protected override bool _check_conditions()
        {
            bool available = base._check_conditions();

            if (available)
            {
                // The decor can be received only while at least one object of the item is owned,
                // and only once per item state.
                available = BrirerixObjectProvider.GetCount(item_info.itemId) > 0 && !item_state.decorIsReceived;
            }

            return available;
        }

        protected override void _execute()
        {
            base._execute();

            // The flag is set before the server replies, so a second command for the same item
            // fails its check while the first is still pending.
            item_state.decorIsReceived = true;
            // The item id in the loading key keeps concurrent requests for different items apart.
            mainMod.showLoading($"ComRepItem_ReceiveDecor::{item_info.itemId}");
            srv.GetDecor(item_info.itemId).addOnce(_receive_complete);
        }

        public override void reset()
        {
            if (item_info != null)
                mainMod.hideLoading($"ComRepItem_ReceiveDecor::{item_info.itemId}");

            base.reset();
        }

        private void _receive_complete()
        {
            if (!in_proccess) return;
            mainMod.hideLoading($"ComRepItem_ReceiveDecor::{item_info.itemId}");
            rep.STRUCT_RECEIVED.dispatch(item_info.itemId);
            _execute_complete();
        }
    }

    public class ComRepItem_Upgrade : ComRepItem
    {
        #region dependencies

        [Inject]
        public IRepInfoManager repInfoManager;

        #endregion

        private List<ItemPoint> _total_cost;
        private RepUpgradeLevel _next_level;
        private RepUpgradeLevel _level;
        private RepUpgrade upgrade;

        #region command lifecirlce

        protected override void _before_check_conditions()
        {
            base._before_check_conditions();
            upgrade = repInfoManager.get_upgrade(item_info.upgrade);
            if (upgrade == null) throw new Exception("ComRepItemUpgrade::execute failed2");
            // _level is null for a never-upgraded item (index -1), and _next_level is null for a
            // fully upgraded one.
            _level = upgrade.get_level(item_state.levelIndex);
            _next_level = upgrade.get_level(item_state.levelIndex + 1);
        }

        protected override bool _check_conditions()
        {
            bool available = base._check_conditions();

            if (available)
            {
                available = _next_level != null;
                // Only cards are checked here. The price is left to CheckAndBuy in _execute.
                if (available) available = resources.RealStore.Has(new ItemPoint(ItemType.CARD, item_info.itemId, _next_level.cards), 0) && _next_level != null;
            }

            return available;
        }
        #endregion

        protected override void _execute()
        {
            base._execute();

            // The total cost is captured now, cards included, for processing after the server
            // confirms.
            _total_cost = RepUtils.get_price(item_info, _next_level, true);

            // Only the price goes to CheckAndBuy, which continues with _start_upgrade or ends the
            // command through _cancel.
            ResourceCmds.CheckAndBuy(_next_level.price, NERTypes.REP_UPGRADE, _start_upgrade, _cancel);
        }

        public override void reset()
        {
            if(item_info != null)
                mainMod.hideLoading($"ComRepItem_Upgrade::{item_info.itemId}");

            base.reset();
        }

        private void _cancel()
        {
            if (!in_proccess) return;
            _execute_complete();
        }

        private void _start_upgrade()
        {
            if (!in_proccess) return;
            mainMod.showLoading($"ComRepItem_Upgrade::{item_info.itemId}");
            srv.GetUpgrade(item_info.itemId).addOnce(_upgrade_complete);
        }

        private void _upgrade_complete(bool isAccess)
        {
            if (!in_proccess) return;
            mainMod.hideLoading($"ComRepItem_Upgrade::{item_info.itemId}");
            // A failed reply changes no state but still completes the command.
            if (isAccess)
            {
                ResourceCmds.Process(_total_cost, true, true);
                item_state.levelIndex++;

                // Example: going from a level with rep 30 to one with rep 50 grants 20; the first
                // upgrade, where _level is null, grants the next level's full rep.
                var cost = ItemUtils.element(ItemType.REPUTATION, _next_level.rep - (_level?.rep ?? 0));
                ResourceCmds.Process(cost, false, true);

                rep.ITEM_UPGRADED.dispatch(item_info.itemId);
            }
            _execute_complete();
        }
    }
}
