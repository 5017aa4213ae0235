/*
 * Completes a filled order: start locks the module and notifies the server once.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.party.states;
using Brirerix.net;
using Mivotix.Di;
using Brirerix.net.bridge;

namespace Brirerix.modules.party.transitions
{
    public class PartyStateTrans_PartyComplete : UserPartyStateTrans_Base
    {
        [Inject]
        public INetBridge_Party srv;

        [Inject]
        public IServerTime timer;

        public override void start()
        {
            base.start();
            this.party.lockModule(true);
            srv.OrderComplete().addOnce(this.onOrderCompleted);
        }

        private void onOrderCompleted(List<ItemPoint> awards)
        {
            this.party.unlockModule();
            // timeDelta is read before the timestamp moves and becomes PartyState_InAward's
            // leftTime; executeTime relies on the current state being PartyState_InOrder, and the
            // state then becomes 4.
            this.party.info.timeDelta = this.party.leftTime();
            this.party.info.awards = awards;
            this.party.info.timestampState += (this.party.state_machine.currentState as PartyState_InOrder)
                .executeTime();
            changeState(4);
        }
    }
}
