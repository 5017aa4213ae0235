/*
 * Raises an invite event's level by one on the server. It checks that the events module is ready,
 * that the event has an invite controller whose target state is EXECUTE, and that the next level
 * is allowed. A blocking task is shown while the request runs. On success, awards are processed
 * and the target level is raised locally.
 */
namespace Brirerix.modules.events.com
{
    using global::Glib.utils.commands;
    using Brirerix.confs.info_mng;
    using Brirerix.items;
    using Brirerix.modules.events.data;
    using Brirerix.modules.events.utils;
    using Brirerix.modules.modificator.mainMod;
    using Brirerix.modules.resource;
    using Brirerix.net.bridge;
    using System;
    using System.Collections.Generic;
    using Mivotix.Di;

    public class ComEvent_InviteLevelUp : AsyncCommand
    {
        [Inject]
        public INetBridge_Events srv;
        [Inject]
        public EventManager events;
        [Inject]
        public EventsInfoManager eventsInfo;
        [Inject]
        public IMainModMng mainMod;
        [Inject]
        public IResourceCmds ResourceCmds;
        public int eventId;
        public bool isAccess;

        public ComEvent_InviteLevelUp()
        {
        }

        public override void execute()
        {
            base.execute();
            if (this.events.ModuleState == ModuleStates.Ready)
            {
                if (this.events.getController(this.eventId) is Brirerix.modules.events.controller.B_EventControllerInvite controller
                    && controller.targetStateInfo.state == EventStates.EXECUTE
                    && EventUtils.inviteCanLevelUp(this.eventId, controller.targetStateInfo.level + 1, this.events, this.eventsInfo))
                {
                    // This task is removed only in reset, so the command has to be reset after it
                    // completes.
                    this.mainMod.addTask(true, "ComEvent_InviteLevelUp");
                    this.srv.InviteLevelUp(this.eventId).addOnce(new Action<bool, List<ItemPoint>>(this._levelUpComplete));
                }
                else
                    this._execute_complete(OUT_ERROR);
            }
            else
                this._execute_complete(OUT_ERROR);
        }

        private void _levelUpComplete(bool isAccess, List<ItemPoint> awards)
        {
            // A late reply, after processing has ended, is ignored and changes no level.
            if (!this.in_proccess)
                return;
            this.isAccess = isAccess;
            if (isAccess)
            {
                if (awards != null && awards.Count > 0)
                    this.ResourceCmds.Process(awards, false, true);
                // The controller is fetched again here, because the reply arrives later than the
                // check in execute.
                ++((this.events.getController(this.eventId) as Brirerix.modules.events.controller.B_EventControllerInvite).targetStateInfo.level);
                this._execute_complete();
            }
            else
                this._execute_complete(OUT_ERROR);
        }

        public override void reset()
        {
            base.reset();
            this.mainMod.removeTask("ComEvent_InviteLevelUp");
        }
    }
}
