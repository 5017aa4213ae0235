/*
 * Front end for timer operations. Each method resolves a command from the injector, passes its
 * arguments to Init and executes it at once. The commands read and write the models in TimersProxy
 * and report changes through TimerSignals.
 */
using Mivotix.Di;

namespace Brirerix.controller.timers
{
    public class TimersCmds
    {
        /// <summary>
        /// Must run before the per-uid calls below, which do nothing for a uid that has no timer;
        /// it throws if the uid already exists.
        /// </summary>
        public void AddTimer(int uid, int timestamp)
        {
            Injector.GetInstance<CmdTimerAdd>().Init(uid, timestamp).execute();
        }

        public void SetWaitTime(int uid, int waitTime)
        {
            Injector.GetInstance<CmdTimerSetWaitTime>().Init(uid, waitTime).execute();
        }

        public void StartTimer(int uid)
        {
            Injector.GetInstance<CmdTimerStart>().Init(uid).execute();
        }

        public void ActualTimerOffset(int uid, int timeOffset)
        {
            Injector.GetInstance<CmdTimerActualOffset>().Init(uid, timeOffset).execute();
        }

        public void ActualTimerTimestamp(int uid, int timestamp)
        {
            Injector.GetInstance<CmdTimerActualTimestamp>().Init(uid, timestamp).execute();
        }

        public void RemoveTimer(int uid)
        {
            Injector.GetInstance<CmdTimerRemove>().Init(uid).execute();
        }

        public void Init()
        {
            Injector.GetInstance<CmdTimersInit>().execute();
        }

        public void Activate()
        {
            Injector.GetInstance<CmdTimersActivate>().execute();
        }

        [Inject]
        public IInjector Injector;
    }
}
