/*
 * Checks that the events module is ready and that the event has an invite controller whose
 * eventState is EXECUTE. If any of these fails, it completes with OUT_ERROR.
 */
namespace Brirerix.modules.events.com
{
    using global::Glib.utils.commands;
    using Brirerix.modules.events.data;
    using Mivotix.Di;

    public class ComEvent_OpenInviteWindow : AsyncCommand
    {
        [Inject]
        public EventManager events;
        [Inject]
        public IInjector injector;
        public int eventId;

        public ComEvent_OpenInviteWindow()
        {
        }

        public override void execute()
        {
            base.execute();
            if (this.events.ModuleState != ModuleStates.Ready)
            {
                this._execute_complete(OUT_ERROR);
            }
            else
            {
                if (!(this.events.getController(this.eventId) is Brirerix.modules.events.controller.B_EventControllerInvite controller) || controller.eventState != EventStates.EXECUTE)
                    this._execute_complete(OUT_ERROR);
            }
        }

        /// <summary>
        /// Completes with the given key as the outcome.
        /// </summary>
        private void _onCompleted(string key)
        {
            this._execute_complete(key);
        }

        public override void reset()
        {
            base.reset();
        }
    }
}
