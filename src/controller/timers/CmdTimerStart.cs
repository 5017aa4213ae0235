/*
 * Marks a stored timer as started and not complete, then dispatches TimerStarted. From then on,
 * TimersService's tick completes the timer once its remaining time reaches zero. Unknown uids and
 * already started timers are skipped, so starting twice sends one signal.
 */
using Mivotix.Di;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.timers;

namespace Brirerix.controller.timers
{
    public class CmdTimerStart : Command
    {
        public CmdTimerStart Init(int uid)
        {
            _uid = uid;
            return this;
        }

        public override void execute()
        {
            base.execute();

            if (!TimersProxy.ContainsTimerModel(_uid))
            {
                return;
            }
            TimerModel timer = TimersProxy.GetTimerModel(_uid);

            if (timer.IsStarted)
            {
                return;
            }
            timer.IsStarted = true;
            timer.IsComplete = false;

            TimerSignals.TimerStarted.dispatch(_uid);
        }

        [Inject]
        public TimersProxy TimersProxy;

        [Inject]
        public TimerSignals TimerSignals;

        private int _uid;
    }
}
