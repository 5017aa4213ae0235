/*
 * Three states for a friend's party that add nothing to PartyState beyond their constructors, so
 * their leftTime stays -1.
 */
namespace Brirerix.modules.party.states
{
    public class PartyStateFriends_Default : PartyState
    {
        public PartyStateFriends_Default(int userGid) : base(userGid)
        {
        }
    }

    public class PartyStateFriends_InAward : PartyState
    {
        public PartyStateFriends_InAward(int userGid) : base(userGid)
        {
        }
    }

    public class PartyStateFriends_InOrder : PartyState
    {
        public PartyStateFriends_InOrder(int userGid) : base(userGid)
        {
        }
    }
}
