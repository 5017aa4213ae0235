/*
 * Subscribes to a friend's party updates for gid. Once the reply arrives, it registers a friend
 * controller for that gid in PartyModule and then completes.
 */
using System;
using Glib.utils.commands;
using Brirerix.modules.party;
using Brirerix.modules.party.data;
using Mivotix.Di;
using Brirerix.net.bridge;

namespace Brirerix.modules.playerInfo.com
{
    public class Comm_InitFriendsParty : AsyncCommand
    {
        [Inject]
        public PartyModule party;

        [Inject]
        public INetBridge_Party srv;

        public int gid = -1;

        public override void execute()
        {
            base.execute();
            srv.UserAddSubscription(gid).addOnce(this._user_addSubscriptionComplete);
        }

        private void _user_addSubscriptionComplete(int gid, PartyInfo info)
        {
            // A reply for another gid throws ArgumentException before any controller is created,
            // and the command does not complete.
            if (gid != this.gid)
            {
                throw new System.ArgumentException("received.gid!=target.gid! target.gid=" + this.gid
                    + " received.gid=" + gid);
            }

            party.initControl_Friends(this.gid, info);
            _execute_complete();
        }
    }
}
