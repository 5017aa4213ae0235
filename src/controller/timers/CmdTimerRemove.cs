/*
 * Deletes a timer model by uid and dispatches TimerRemoved. A uid with no timer returns early, so
 * removing twice sends only one signal.
 */
using Glib.utils.commands;
using Brirerix.model.proxy;
using Mivotix.Di;

namespace Brirerix.controller.timers
{
    public class CmdTimerRemove : Command
    {
        public CmdTimerRemove Init(int uid)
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
            TimersProxy.TimerModels.Remove(_uid);
            // The signal fires after the removal, so listeners no longer find the model in
            // TimersProxy.
            TimerSignals.TimerRemoved.dispatch(_uid);
        }

        [Inject]
        public TimersProxy TimersProxy;

        [Inject]
        public TimerSignals TimerSignals;

        private int _uid;
    }
}
