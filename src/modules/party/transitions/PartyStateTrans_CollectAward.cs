/*
 * Collects the finished order's award. start locks the module and asks the server once for the
 * awards. The reply unlocks the module, stores the awards, stamps timestampState with the server
 * time, hands the awards to ResourceCmds and moves to state 0.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.resource;
using Mivotix.Di;
using Brirerix.net.bridge;
using Brirerix.controller.storage;

namespace Brirerix.modules.party.transitions
{
    public class PartyStateTrans_CollectAward : UserPartyStateTrans_Base
    {
        [Inject]
        public INetBridge_Party srv;

        [Inject]
        public IMainModMng mainMod;

        [Inject]
        public ResourceProxy resource;

        [Inject]
        public IResourceCmds ResourceCmds;

        [Inject]
        public IServerTime timer;

        public override void start()
        {
            base.start();
            this.party.lockModule(true);
            srv.GetAward().addOnce(this._onAwardCollected);
        }

        private void _onAwardCollected(List<ItemPoint> awards)
        {
            this.party.unlockModule();
            this.party.info.awards = awards;
            this.party.info.timestampState = timer.CurrentTime;
            ResourceCmds.Process(this.party.info.awards, false, true);
            changeState(0);
        }
    }
}
