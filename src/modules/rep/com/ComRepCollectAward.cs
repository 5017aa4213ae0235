/*
 * Claims the reputation-house award at state_info.next_level. The caller sets house and state_info
 * before execute. The level is resolved before the conditions run, and the command runs only if
 * that level exists and the store holds reputation equal to its rep. Execution shows a loading
 * marker and calls OpenBox. The reply's items go to ResourceCmds, then next_level is incremented,
 * LEVEL_UP_AWARD_RECEIVED is dispatched and the command completes.
 */
using Brirerix.items;
using Brirerix.locations;
using Brirerix.model.proxy;
using Brirerix.modules.award;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.rep.data;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.utils.commands;
using System;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.modules.rep.com
{
    public class ComRepCollectAward : ComModuleDepended
    {
        public RepHouse house;
        public RepStateInfo state_info;
        private RepHouseLevel _next_level;

        [Inject]
        public ResourceProxy resources;

        [Inject]
        public IResourceCmds ResourceCmds;

        [Inject]
        public INetBridge_Rep srv;

        [Inject]
        public IMainModMng mainMod;

        [Inject]
        public RepModule rep;

        [Inject]
        public ILocationModule locations;

        [Inject]
        public AwardModule awardModule;

        #region command lifecirlce

        protected override void _accept_module()
        {
            base._accept_module();
            module = rep;
        }

        protected override void _before_check_conditions()
        {
            base._before_check_conditions();

            // Only house is null-checked here; state_info is dereferenced on the next step.
            if (house == null) throw new Exception("ComRepCollectAward:: house is null");

            _next_level = house.get_level(state_info.next_level);
        }

        protected override bool _check_conditions()
        {
            bool available = base._check_conditions();

            if (available)
            {
                available = _next_level != null;
                if (available) available = resources.RealStore.Has(ItemUtils.element(ItemType.REPUTATION, _next_level.rep), 0);
            }

            return available;
        }

        protected override void _execute()
        {
            base._execute();

            mainMod.showLoading("ComRepCollectAward");
            srv.OpenBox().addOnce(_award_received);
        }

        public override void reset()
        {
            // Hides the same loading key that _execute shows, so a reset during the server request
            // does not leave the marker visible.
            mainMod.hideLoading("ComRepCollectAward");
            base.reset();
        }

        #endregion 

        private void _award_received(List<ItemPoint> award)
        {
            // A reply that arrives after the command has left processing is ignored, so neither
            // the award nor the increment is applied.
            if (!in_proccess) return;
            mainMod.hideLoading("ComRepCollectAward");
            ResourceCmds.Process(award, false, true);
            state_info.next_level++;
            rep.LEVEL_UP_AWARD_RECEIVED.dispatch();
            _execute_complete();
        }
    }
}
