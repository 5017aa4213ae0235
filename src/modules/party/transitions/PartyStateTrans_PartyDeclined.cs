/*
 * Declines the running order on the server with the module locked. The reply unlocks it, adds the
 * time already spent in PartyState_InOrder to timestampState and moves to state 0.
 */
using Brirerix.comps;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.party.states;
using Brirerix.net;
using Mivotix.Di;
using Brirerix.net.bridge;

namespace Brirerix.modules.party.transitions
{
    public class PartyStateTrans_PartyDeclined : UserPartyStateTrans_Base
    {
        [Inject]
        public INetBridge_Party srv;

        [Inject]
        public IServerTime timer;

        [Inject]
        public IMainModMng mainMod;

        [Inject]
        public SignalMng signals;

        public override void start()
        {
            base.start();
            this.party.lockModule(true);
            srv.OrderDecline().addOnce(this._onPartyDeclined);
        }

        private void _onPartyDeclined()
        {
            this.party.unlockModule();
            this.party.info.timestampState += (this.party.state_machine.currentState as PartyState_InOrder)
                .executeTime();
            changeState(0);
            // PARTY_DECLINED is dispatched only after changeState(0) has been called.
            signals.PARTY_DECLINED.dispatch();
        }
    }
}
