/*
 * Replaces a stored timer's Timestamp and clears IsComplete, then dispatches TimerChanged.
 * TimersService only completes started timers whose IsComplete is false. A uid with no timer is
 * ignored, and no signal is sent for it.
 */
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.timers;
using Mivotix.Di;

namespace Brirerix.controller.timers
{
    public class CmdTimerActualTimestamp : Command
    {
        public CmdTimerActualTimestamp Init(int uid, int timestamp)
        {
            _uid = uid;
            _timestamp = timestamp;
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
            timer.Timestamp = _timestamp;
            timer.IsComplete = false;

            TimerSignals.TimerChanged.dispatch(_uid);
        }

        [Inject]
        public TimerSignals TimerSignals;

        [Inject]
        public TimersProxy TimersProxy;

        private int _uid;
        private int _timestamp;
    }
}
