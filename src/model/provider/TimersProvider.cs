/*
 * Gives the time left on a timer: its duration minus the time since its Timestamp, by server time.
 * Example: Time 60, Timestamp 100 and current time 130 give 30.
 */
using Mivotix.Di;
using Brirerix.model.proxy;
using Brirerix.model.proxy.timers;
using Brirerix.net;

namespace Brirerix.model.provider
{
    public class TimersProvider
    {
        [Inject] public TimersProxy   TimersProxy;
        [Inject] public IServerTime ServerTime;

        public int GetTimeRemain(int uid)
        {
            return GetTimeRemain(TimersProxy.GetTimerModel(uid, false));
        }

        /// <summary>
        /// A missing or unstarted timer gives 0, and an overdue one gives a negative value.
        /// </summary>
        public int GetTimeRemain(TimerModel timer)
        {
            if (timer == null) return 0;
            if (!timer.IsStarted) return 0;

            return timer.Time - (ServerTime.CurrentTime - timer.Timestamp);
        }
    }
}
