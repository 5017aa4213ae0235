/*
 * Base state for a player's party state machine. It keeps the gid it was built for and resolves
 * the controller through PartyModule on each read of party, so -1 means the local player. leftTime
 * returns -1 unless a subclass overrides it.
 */
using Brirerix.modules.stateMachine;
using Mivotix.Di;
using Brirerix.modules.modificator.mainMod;
using Brirerix.modules.party.controller;

namespace Brirerix.modules.party.states
{
    public class PartyState : SimpleState
    {
        [Inject]
        public IMainModMng mainMod;

        [Inject]
        public PartyModule partyModule;

        protected int _userGid = -1;

        public PartyState(int userGid)
        {
            _userGid = userGid;
        }

        public virtual PartyControl_Base party
        {
            get
            {
                return partyModule.getControl(_userGid);
            }
        }

        public virtual int leftTime()
        {
            return -1;
        }
    }
}
