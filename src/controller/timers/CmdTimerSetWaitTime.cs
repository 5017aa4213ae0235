/*
 * Sets a stored timer's Time to a wait duration. Unlike the other timer updates, it dispatches no
 * signal and leaves IsStarted and IsComplete as they were, so listeners see the new value only on
 * their next read. Unknown uids are ignored.
 */
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.timers;
using Mivotix.Di;

namespace Brirerix.controller.timers
{
    public class CmdTimerSetWaitTime : Command
    {
        public CmdTimerSetWaitTime Init(int uid, int waitTime)
        {
            _uid = uid;
            _waitTime = waitTime;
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
            timer.Time = _waitTime;
        }

        [Inject]
        public TimersProxy TimersProxy;

        private int _uid;
        private int _waitTime;
    }
}
