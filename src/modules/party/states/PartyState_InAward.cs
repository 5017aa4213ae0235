/*
 * State after an order is finished. On start it attaches the view model chosen by the controller's
 * view_id to the target order. leftTime reports info.timeDelta, which
 * PartyStateTrans_PartyComplete fills with the remaining order time, and collectAward starts the
 * COLLECT_AWARD transition registered in init.
 */
using Brirerix.modules.party.data;
using Brirerix.modules.party.transitions;
using Brirerix.modules.stateMachine;
using Mivotix.Di;

namespace Brirerix.modules.party.states
{
    public class PartyState_InAward : PartyState
    {
        [Inject]
        public PartyModuleInfo partyModuleInfo;

        public PartyState_InAward(int userGid) : base(userGid)
        {
        }

        public override int leftTime()
        {
            return this.party.info.timeDelta;
        }

        public override void beforeStart()
        {
            base.beforeStart();
            this.party.info.targetOrder.view = partyModuleInfo.getViewModel(this.party.view_id);
        }

        public override void init(IntStateMachine _state_machine)
        {
            base.init(_state_machine);
            addTransition("COLLECT_AWARD", new PartyStateTrans_CollectAward());
        }

        public virtual void collectAward()
        {
            startTransition("COLLECT_AWARD");
        }
    }
}
