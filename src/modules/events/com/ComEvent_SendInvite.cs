/*
 * Sends an event invite to one user. First a social person invite runs with the controller's
 * invite message. Its resulting Pids are filtered against users already invited in this event and
 * deduplicated by Pid.Key. Then one server request goes out per remaining Pid. Each accepted reply
 * records an InviteModel in the invite module and an InviteLink in the controller's target state.
 * The command completes when the last reply is in, and succeeds only if every reply succeeded.
 */
namespace Brirerix.modules.events.com
{
    using global::Glib.utils.commands;
    using Brirerix.model.account;
    using Brirerix.modules.events.data;
    using Brirerix.modules.invites;
    using Brirerix.modules.invites.data;
    using Brirerix.modules.modificator.mainMod;
    using Brirerix.modules.playerInfo.info;
    using Brirerix.net;
    using Brirerix.net.bridge;
    using Brirerix.social.com;
    using Brirerix.userData;
    using org.osflash.signals;
    using System;
    using System.Collections.Generic;
    using Mivotix.Di;

    public class ComEvent_SendInvite : AsyncCommand
    {
        [Inject]
        public InviteModule inviteModule;
        [Inject]
        public EventManager events;
        [Inject]
        public IMainModMng mainMod;
        [Inject]
        public INetBridge_Events srv;
        [Inject]
        public IServerTime serverTime;
        [Inject]
        public UserProxy UserProxy;
        [Inject]
        public IInjector injector;
        public int eventId;
        public UserID user;
        public int inviteId;
        public bool isAccess;
        private ComSocial_PersonInvite _com;
        private Dictionary<string, Pid> _users;

        public ComEvent_SendInvite()
        {
        }

        public override void execute()
        {
            base.execute();
            if (this.events.ModuleState == ModuleStates.Ready)
            {
                // The invite model must exist in the event, and the controller's current state,
                // not the target state, must be EXECUTE.
                if (this.events.getController(this.eventId) is Brirerix.modules.events.controller.B_EventControllerInvite controller && controller.stateInfo.state == EventStates.EXECUTE && controller.targetModel.getInvite(this.inviteId) != null)
                {
                    this.mainMod.addTask(true, "ComEvent_SendInvite");
                    this._com = this.injector.GetInstance(typeof(ComSocial_PersonInvite)) as ComSocial_PersonInvite;
                    this._com.Pid = this.user.Pid;
                    this._com.message = controller.targetModel.getInviteMessage();
                    this._com.finish.addOnce(new Action(this._onInvited));
                    this._com.execute();
                }
                else
                    this._execute_complete(OUT_ERROR);
            }
            else
                this._execute_complete(OUT_ERROR);
        }

        private void _onInvited()
        {
            List<Pid> invites = this._com.invites;
            // Cleared before use, so reset does not reset a social command that has already
            // finished.
            this._com = null;
            if (invites != null)
            {
                Brirerix.modules.events.controller.B_EventControllerInvite eventController = this.events.getController(this.eventId) as Brirerix.modules.events.controller.B_EventControllerInvite;
                // The loop runs backwards, so RemoveAt does not shift an element that is still to
                // be checked.
                for (int index = invites.Count - 1; index >= 0; --index)
                {
                    Pid pid = invites[index];
                    if (eventController != null && eventController.getInvite_byUserID(UserID.fromSid(pid)) != null)
                        invites.RemoveAt(index);
                }
            }
            if (invites == null || invites.Count <= 0)
            {
                this._execute_complete(OUT_ERROR);
            }
            else
            {
                // Keyed by Pid.Key, so two Pids with the same key give one request. The map also
                // counts the replies still pending.
                this._users = new Dictionary<string, Pid>();
                foreach (Pid pid1 in invites)
                    this._users[pid1.Key] = pid1;
                // Starts true, and any refused reply turns it false for good.
                this.isAccess = true;
                foreach (Pid pid1 in this._users.Values)
                {
                    ComEvent_SendInvite.SendInviteClb sendInviteClb = new ComEvent_SendInvite.SendInviteClb(this.srv, this.eventId, pid1, this.inviteId);
                    sendInviteClb.COMPLETE.addOnce(new Action<Pid, bool, int>(this._sendInviteComplete));
                    sendInviteClb.Send();
                }
            }
        }

        private void _sendInviteComplete(Pid pid, bool isAccess, int inviteUid)
        {
            // Replies after processing has ended record nothing.
            if (!this.in_proccess)
                return;
            if (isAccess)
            {
                InviteModel invite = new InviteModel();
                invite.id = this.inviteId;
                invite.uid = inviteUid;
                invite.state = 0;
                invite.timestamp = this.serverTime.CurrentTime;
                invite.receiver = pid;
                invite.sender = this.UserProxy.Gid;
                this.inviteModule.sendInvite(invite);
                InviteLink inviteLink = new InviteLink();
                inviteLink.state = 0;
                inviteLink.id = this.inviteId;
                inviteLink.uid = inviteUid;
                inviteLink.Pid = pid;
                (this.events.getController(this.eventId) as Brirerix.modules.events.controller.B_EventControllerInvite).targetStateInfo.addInvite(inviteLink);
            }
            if (!isAccess)
                this.isAccess = false;
            // The last reply decides. With three users answered true, false, true, two invites are
            // recorded, but the command still completes with OUT_ERROR.
            this._users.Remove(pid.Key);
            if (this._users.Count > 0)
                return;
            if (this.isAccess)
                this._execute_complete();
            else
                this._execute_complete(OUT_ERROR);
        }

        public override void reset()
        {
            base.reset();
            if (this._com != null)
                this._com.reset();
            this._com = null;
            // Removes the blocking task added in execute.
            this.mainMod.removeTask("ComEvent_SendInvite");
        }

        /// <summary>
        /// Ties each server reply, which carries only the access flag and invite uid, to the Pid it
        /// was sent for.
        /// </summary>
        private class SendInviteClb
        {
            public Promise<Pid, bool, int> COMPLETE = new Promise<Pid, bool, int>();
            public int eventId;
            public INetBridge_Events srv;
            public int inviteId;
            public Pid Pid;

            public SendInviteClb(INetBridge_Events srv, int eventId, Pid pid, int inviteId)
            {
                this.srv = srv;
                this.eventId = eventId;
                this.Pid = pid;
                this.inviteId = inviteId;
            }

            public void Send()
            {
                this.srv.InviteSend(this.eventId, this.Pid, this.inviteId).addOnce(new Action<bool, int>(this._sendInviteComplete));
            }

            private void _sendInviteComplete(bool isAccess, int inviteUid)
            {
                this.COMPLETE.dispatch(this.Pid, isAccess, inviteUid);
            }
        }
    }
}
