/*
 * The IsActive flag makes every call after the first return early. TimersService.Activate and the
 * Activated dispatch therefore happen only while the flag is still false.
 */
using Glib.utils.commands;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.controller.timers
{
    public class CmdTimersActivate : Command
    {
        public override void execute()
        {
            base.execute();

            if (TimersProxy.IsActive)
            {
                return;
            }
            TimersProxy.IsActive = true;

            TimersService.Activate();

            TimerSignals.Activated.dispatch();
        }

        [Inject]
        public TimersService TimersService;

        [Inject]
        public TimerSignals TimerSignals;

        [Inject]
        public TimersProxy TimersProxy;
    }
}
