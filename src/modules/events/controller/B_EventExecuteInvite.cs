/*
 * Invite execution step that runs the base start unchanged and adds invite-typed views of the
 * shared model and state.
 */
using Brirerix.modules.events.data;

namespace Brirerix.modules.events.controller
{
    public class B_EventExecuteInvite : B_EventExecute
    {
        public B_EventExecuteInvite(EventModel_Base model, EventStateInfo_Base stateInfo) : base(model, stateInfo)
        {
        }

        /// <summary>
        /// Each view is null when the object is another type.
        /// </summary>
        protected virtual EventModel_Invite _targetModel => model as EventModel_Invite;
        protected virtual EventStateInfo_Invite _targetStateInfo => stateInfo as EventStateInfo_Invite;

        protected override void _start()
        {
            base._start();
        }
    }
}
