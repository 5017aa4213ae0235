/*
 * Asks the server for the next order while the module is locked with false. The reply unlocks it,
 * stores the preview order, the wait time value and the skip id, then moves to state 1.
 */
using Brirerix.modules.party.data;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.party.transitions
{
    public class PartyStateTrans_GetOrders : UserPartyStateTrans_Base
    {
        [Inject]
        public INetBridge_Party srv;

        public override void start()
        {
            base.start();
            this.party.lockModule(false);
            srv.GetOrders().addOnce(this.onGetNewOrders);
        }

        private void onGetNewOrders(int wait_orders_time_id, int skip_id, PartyOrderInfo order)
        {
            this.party.unlockModule();
            this.party.info.previewOrder = order;
            this.party.info.time = wait_orders_time_id;
            this.party.info.skip_id = skip_id;
            changeState(1);
        }
    }
}
