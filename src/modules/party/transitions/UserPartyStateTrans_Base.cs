/*
 * Base for the local player's party transitions: party reads partyModule.user_party on each
 * access, so transitions act on the local controller.
 */
using Brirerix.modules.party.controller;
using Brirerix.modules.stateMachine;
using Mivotix.Di;

namespace Brirerix.modules.party.transitions
{
    public class UserPartyStateTrans_Base : SimpleStateTransition
    {
        [Inject]
        public PartyModule partyModule;

        public PartyControl_User party
        {
            get
            {
                return partyModule.user_party;
            }
        }
    }
}
