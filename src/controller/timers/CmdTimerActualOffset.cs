/*
 * Corrects a stored timer's Time: the given offset plus the time elapsed since the timer's
 * Timestamp. It then clears IsComplete and dispatches TimerChanged. A uid with no timer does
 * nothing.
 */
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.timers;
using Brirerix.net;
using Mivotix.Di;

namespace Brirerix.controller.timers
{
    public class CmdTimerActualOffset : Command
    {
        public CmdTimerActualOffset Init(int uid, int timeOffset)
        {
            _uid = uid;
            _timeOffset = timeOffset;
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
            // Example: offset 60, current server time 1000 and Timestamp 970 give Time 90.
            timer.Time = _timeOffset + ServerTime.CurrentTime - timer.Timestamp;
            timer.IsComplete = false;

            TimerSignals.TimerChanged.dispatch(_uid);
        }

        [Inject]
        public TimerSignals TimerSignals;

        [Inject]
        public TimersProxy TimersProxy;

        [Inject]
        public IServerTime ServerTime;

        private int _uid;
        private int _timeOffset;
    }
}
