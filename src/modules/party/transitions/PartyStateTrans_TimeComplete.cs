/*
 * Handles the end of the respawn wait by asking the server for the actual respawn status, but only
 * when the current state is 1; otherwise start does nothing further.
 */
using Brirerix.modules.party.data;
using Brirerix.modules.profileOptions;
using Brirerix.net;
using Mivotix.Di;
using Brirerix.net.bridge;

namespace Brirerix.modules.party.transitions
{
    public class PartyStateTrans_TimeComplete : UserPartyStateTrans_Base
    {
        [Inject]
        public INetBridge_Party srv;

        [Inject]
        public IServerTime timer;

        [Inject]
        public ProfileOptions opt;

        public override void start()
        {
            base.start();
            if (current_state.state == 1)
            {
                srv.ActualRespawn().addOnce(this.onActualRespawn1);
            }
        }

        private void onActualRespawn1(int leftTime, PartyOrderInfo order)
        {
            // Example: timestampState 500 with leftTime 20 becomes 520 and state 1 is entered
            // again; with no time left, the new target order is stored, partyViewed is set false
            // and the state becomes 3.
            if (leftTime > 0)
            {
                this.party.info.timestampState += leftTime;
                changeState(1);
            }
            else
            {
                this.party.info.timestampState = timer.CurrentTime;
                this.party.info.targetOrder = order;
                opt.partyViewed.change(false);
                changeState(3);
            }
        }
    }
}
