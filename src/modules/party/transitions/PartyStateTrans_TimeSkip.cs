/*
 * Skips the respawn wait for a price. start computes the cost and lets ResourceCmds check and buy
 * it; cancelling returns to the state stored in info.state. On confirmation, the cost is computed
 * again and sent to the server with the module locked.
 */
using Brirerix.items;
using Brirerix.modules.party.data;
using Brirerix.modules.party.states;
using Brirerix.modules.resource;
using Brirerix.net;
using Mivotix.Di;
using Brirerix.net.bridge;
using Brirerix.controller.storage;

namespace Brirerix.modules.party.transitions
{
    public class PartyStateTrans_TimeSkip : UserPartyStateTrans_Base
    {
        [Inject]
        public INetBridge_Party srv;

        [Inject]
        public IResourceCmds ResourceCmds;

        [Inject]
        public IServerTime timer;

        [Inject]
        public Brirerix.modules.profileOptions.ProfileOptions opt;

        public override void start()
        {
            base.start();
            ItemPoint cost = this.party.skipCost();
            ResourceCmds.CheckAndBuy(cost, NERTypes.PARTY_TIME_SKIP,
                this._skipTime, this._skipCancel);
        }

        private void _skipCancel()
        {
            changeState(this.party.info.state);
        }

        private void _skipTime()
        {
            var cost = this.party.skipCost();
            this.party.lockModule(true);
            srv.Skip(cost).addOnce(this._skipComplete);
        }

        /// <summary>
        /// Same ending as the no-time-left branch of PartyStateTrans_TimeComplete: target order
        /// set, timestamp reset to now, partyViewed false, state 3; the cost is also processed and
        /// announced through TIME_SKIP.
        /// </summary>
        private void _skipComplete(ItemPoint cost, PartyOrderInfo order)
        {
            this.party.unlockModule();
            ResourceCmds.Process(cost, true, true);
            this.party.TIME_SKIP.dispatch(cost);
            this.party.info.targetOrder = order;
            this.party.info.timestampState = timer.CurrentTime;
            opt.partyViewed.change(false);
            changeState(3);
        }

        private PartyState_Respawn getRespawnState()
        {
            return current_state as PartyState_Respawn;
        }
    }
}
