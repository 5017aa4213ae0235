/*
 * Entry state with no order: on start it clears the preview order and immediately starts
 * GET_ORDERS, the only transition it registers, to fetch a new one.
 */
using Brirerix.modules.party.transitions;
using Brirerix.modules.stateMachine;

namespace Brirerix.modules.party.states
{
    public class PartyState_Undefined : PartyState
    {
        public PartyState_Undefined(int userGid) : base(userGid)
        {
        }

        public override void beforeStart()
        {
            base.beforeStart();
            this.party.info.previewOrder = null;
            startTransition("GET_ORDERS");
        }

        public override void init(IntStateMachine _state_machine)
        {
            base.init(_state_machine);
            addTransition("GET_ORDERS", new PartyStateTrans_GetOrders());
        }
    }
}
