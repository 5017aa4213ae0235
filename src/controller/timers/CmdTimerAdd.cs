/*
 * Registers a new timer model under a uid chosen by the caller, with the given timestamp, and
 * dispatches TimerAdded. Unlike the other timer commands, an existing uid is an error: execute
 * throws rather than ignoring or overwriting it.
 */
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.timers;
using System;
using Mivotix.Di;

namespace Brirerix.controller.timers
{
    public class CmdTimerAdd : Command
    {
        public CmdTimerAdd Init(int uid, int timestamp)
        {
            _uid = uid;
            _timestamp = timestamp;
            return this;
        }

        public override void execute()
        {
            base.execute();

            if (TimersProxy.TimerModels.ContainsKey(_uid))
            {
                throw new Exception(string.Format("TimersProxy.TimerModels.ContainsKey{0}", _uid));
            }

            // Only Uid and Timestamp are set here; the wait time and start state come from later
            // commands such as SetWaitTime and StartTimer.
            TimerModel timerModel = new TimerModel()
            {
                Uid = _uid,
                Timestamp = _timestamp
            };

            TimersProxy.TimerModels[timerModel.Uid] = timerModel;

            TimerSignals.TimerAdded.dispatch(_uid);
        }

        [Inject]
        public TimersProxy TimersProxy;

        [Inject]
        public TimerSignals TimerSignals;

        private int _uid;
        private int _timestamp;
    }
}
