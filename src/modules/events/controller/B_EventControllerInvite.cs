/*
 * Controller for invite events: it adds the invite-specific execute and ended states and answers
 * questions about the invite links held in the event's state info. Between _start and _stop it
 * listens to the invite module's SENT_INVITE_HANDLED signal. It re-announces an invite whose local
 * link has state 0 through INVITE_ACCEPTED. That signal is created only on first access, and
 * _destroy clears it.
 */
using Brirerix.modules.events.data;
using Brirerix.modules.invites;
using Brirerix.modules.playerInfo.info;
using org.osflash.signals;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.modules.events.controller {

    public class B_EventControllerInvite : B_EventController {

        [Inject]
        public InviteModule invitesMng;

        public B_EventControllerInvite(EventModel_Base model, EventStateInfo_Base stateInfo) : base(model, stateInfo) { }

        /// <summary>
        /// Null when the model is not an EventModel_Invite, so the members below that use the typed
        /// views assume an invite event.
        /// </summary>
        public virtual EventModel_Invite targetModel {
            get { return model as EventModel_Invite; }
        }

        public virtual EventStateInfo_Invite targetStateInfo {
            get { return stateInfo as EventStateInfo_Invite; }
        }

        private Signal<int> _INVITE_ACCEPTED;
        /// <summary>
        /// Created lazily on first access, so _inviteHandled dispatches nothing until something has
        /// asked for this signal.
        /// </summary>
        public virtual Signal<int> INVITE_ACCEPTED {
            get {
                if (_INVITE_ACCEPTED == null)
                    _INVITE_ACCEPTED = new Signal<int>();
                return _INVITE_ACCEPTED;
            }
        }

        protected override void _addStates() {
            base._addStates();
            // Both states get the same model and state info as the controller, so state changes
            // they make are seen here.
            addState(EventStates.EXECUTE, new B_EventExecuteInvite(this.model, stateInfo));
            addState(EventStates.ENDED, new B_EventEndedInvite(this.model, stateInfo));
        }


        //----------------------
        // INVITES
        //----------------------

        /// <summary>
        /// Список id приглашений, на которые были отправлены приглашения, но еще небыли приняты
        /// </summary>
        /// <returns></returns>
        public virtual List<InviteLink> getInvitesWaitToSpent() {
            // Walks backwards so RemoveAt does not shift entries still to be checked. A link is
            // kept only if the invite module knows its sender invite and that invite's state is
            // nonzero.
            List<InviteLink> result = targetStateInfo.getInvites(0);
            for (int i = result.Count - 1; i >= 0; i--) {
                InviteLink il = result[i];
                var invite = invitesMng.stateInfo.getSenderInvite(il.uid);
                if (invite == null || invite.state == 0)
                    result.RemoveAt(i);
            }
            return result;
        }

        public virtual InviteLink getInvite_byUserID(UserID user) {
            // Linear scan that returns the first link whose Pid matches the user's, or null when
            // none does.
            List<InviteLink> ids = targetStateInfo.getInvites();
            foreach (InviteLink invite in ids) {
                if (invite.Pid.IsEqual(user.Pid)) {
                    return invite;
                }
            }
            return null;
        }

        public virtual InviteLink getInvite(int inviteUid) {
            return targetStateInfo.getInvite(inviteUid);
        }

        protected override void _start() {
            base._start();
            // Paired with the removal in _stop so the handler does not run after the controller
            // stops.
            invitesMng.SENT_INVITE_HANDLED.add(_inviteHandled);
        }

        void _inviteHandled(int inviteUid) {
            InviteLink il = targetStateInfo.getInvite(inviteUid);
            if (il == null) {
                return;
            }
            // Links that are not in this event's state info are ignored. A handled invite is
            // announced only while its link's state is 0.
            if (il.state == 0 && _INVITE_ACCEPTED != null) {
                _INVITE_ACCEPTED.dispatch(inviteUid);
            }
        }

        protected override void _stop() {
            invitesMng.SENT_INVITE_HANDLED.remove(_inviteHandled);
            base._stop();
        }

        protected override void _destroy() {
            if (_INVITE_ACCEPTED != null) {
                _INVITE_ACCEPTED.removeAll();
            }
            // Nulling the field means a later read of INVITE_ACCEPTED builds a fresh signal with
            // no listeners.
            _INVITE_ACCEPTED = null;
            base._destroy();
        }
    }
}
