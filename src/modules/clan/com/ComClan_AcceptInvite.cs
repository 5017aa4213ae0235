/*
 * Command that accepts a pending clan invite. Validation looks the invite up by inviteId in the
 * shared state and refuses when none exists or the player is already in a clan. The stored invite
 * then drives the server call. The answer removes the invite in either case. On success it also
 * sets clanId and the update timestamp and dispatches JOINED_THE_CLAN before completing. The
 * main-mod task added in _execute is removed in reset under the same string.
 */
using Brirerix.modules.clan.data;
using Brirerix.modules.modificator.mainMod;
using Brirerix.net;
using Brirerix.net.bridge;

namespace Brirerix.modules.clan.com
{
    public class ComClan_AcceptInvite : ComClanReady
    {

        [Mivotix.Di.Inject] public INetBridge_Clans srv;
        [Mivotix.Di.Inject] public IMainModMng mainMod;
        [Mivotix.Di.Inject] public IServerTime serverTime;

        public int inviteId;
        public bool useMessage;

        //---------------------------
        // OUTPUT
        //---------------------------

        public bool isAccess;

        /// <summary>
        /// Filled by _isValidate. _execute dereferences it, so validation must succeed before
        /// execution.
        /// </summary>
        private ClanClientInvite _invite;

        //---------------------------

        public ComClan_AcceptInvite() : base()
        {
        }

        protected override void _execute()
        {
            mainMod.addTask(true, "ComClan_AcceptInvite");
            srv.ClientInviteAccept(_invite.clanId, _invite.inviteId).addOnce(_inviteAccepted);
        }

        protected override bool _isValidate()
        {
            var result = base._isValidate();
            if (!result) return result;

            _invite = clans.stateInfo.invites.getInvite(inviteId);
            if (_invite == null) return false;
            if (clans.stateInfo.inClan) return false;

            return true;
        }

        protected override void _command_complete(string key)
        {
            base._command_complete(key);
        }

        private void _inviteAccepted(bool isAccess)
        {
            // Answers that arrive after the command has left the in-process state are ignored.
            if (!in_proccess) return;

            // The invite is removed before isAccess is checked, so a refused accept also drops it
            // from the local list.
            clans.stateInfo.invites.removeInvite(_invite.inviteId);
            this.isAccess = isAccess;

            if (isAccess)
            {
                clans.stateInfo.timestampUpdate = serverTime.CurrentTime;
                clans.stateInfo.clanId = _invite.clanId;
                clans.JOINED_THE_CLAN.dispatch();
                _execute_complete(OUT_COMPLETE);
            } else
            {
                _execute_complete(OUT_ERROR);
            }
        }

        public override void reset()
        {
            mainMod.removeTask("ComClan_AcceptInvite");
            _invite = null;
            base.reset();
        }
    }
}
