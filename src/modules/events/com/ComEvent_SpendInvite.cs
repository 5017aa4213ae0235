/*
 * Spends one invite of an invite event through the server, as an async command. execute checks the
 * events module, the event controller and both sides of the invite. If every check passes it
 * registers a main-mod task and asks the server, and _invitedSpended handles the reply. A failed
 * check completes with OUT_ERROR at once. reset removes the task under the same key.
 */
namespace Brirerix.modules.events.com
{
    using global::Glib.utils.commands;
    using Brirerix.modules.events.data;
    using Brirerix.modules.invites;
    using Brirerix.modules.invites.data;
    using Brirerix.modules.modificator.mainMod;
    using Brirerix.net.bridge;
    using System;
    using Mivotix.Di;

    public class ComEvent_SpendInvite : AsyncCommand
    {
        [Inject]
        public EventManager events;
        [Inject]
        public InviteModule invitesModule;
        [Inject]
        public IMainModMng mainMod;
        [Inject]
        public INetBridge_Events srv;
        /// <summary>
        /// Set before execute: eventId picks the controller, and inviteUid picks the invite on both
        /// sides.
        /// </summary>
        public int eventId;
        public int inviteUid;
        public bool isAccess;

        public ComEvent_SpendInvite()
        {
        }

        public override void execute()
        {
            base.execute();
            if (this.events.ModuleState == ModuleStates.Ready)
            {
                if (this.events.getController(this.eventId) is Brirerix.modules.events.controller.B_EventControllerInvite controller && controller.targetStateInfo.state == EventStates.EXECUTE)
                {
                    InviteLink invite = controller.getInvite(this.inviteUid);
                    InviteModel senderInvite = this.invitesModule.stateInfo.getSenderInvite(this.inviteUid);
                    // An invite can be spent only when its link is in state 0 and its sender
                    // invite is in state 1; a null on either side fails.
                    if (invite != null && invite.state == 0 && (senderInvite != null && senderInvite.state == 1))
                    {
                        this.mainMod.addTask(true, "ComEvent_SpendInvite");
                        this.srv.InviteReceiveInvite(this.eventId, this.inviteUid).addOnce(new Action<bool>(this._invitedSpended));
                    }
                    else
                        this._execute_complete(OUT_ERROR);
                }
                else
                    this._execute_complete(OUT_ERROR);
            }
            else
                this._execute_complete(OUT_ERROR);
        }

        private void _invitedSpended(bool isAccess)
        {
            // A reply that arrives after the command was reset or completed is dropped, so it
            // cannot mark the invite again.
            if (!this.in_proccess)
                return;
            if (isAccess)
            {
                (this.events.getController(this.eventId) as Brirerix.modules.events.controller.B_EventControllerInvite).targetStateInfo.spendInvite(this.inviteUid);
                this._execute_complete();
            }
            else
                this._execute_complete(OUT_ERROR);
        }

        public override void reset()
        {
            base.reset();
            this.mainMod.removeTask("ComEvent_SpendInvite");
        }
    }
}
