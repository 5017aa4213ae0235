/*
 * Requests the saved timers from the server and copies each returned model into TimersProxy by
 * uid, overwriting any model with the same uid. It then moves TimersUidProxy.NextUid past lastUid
 * and dispatches Inited. A null list skips the copy but still updates the uid and signals.
 */
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.timers;
using Brirerix.net.bridge;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.controller.timers
{
    public class CmdTimersInit : Command
    {
        public override void execute()
        {
            base.execute();
            Srv.TimersInit().addOnce(requestCompleted);
        }

        private void requestCompleted(List<TimerModel> timers, int lastUid)
        {
            if (timers != null)
            {
                foreach (TimerModel timer in timers)
                {
                    TimersProxy.TimerModels[timer.Uid] = timer;
                }
            }

            // Example: NextUid 5 and lastUid 8 set NextUid to 9, while NextUid 12 is left as it
            // is, so this step never moves the counter backwards.
            if (TimersUidProxy.NextUid <= lastUid)
            {
                TimersUidProxy.NextUid = lastUid + 1;
            }

            TimerSignals.Inited.dispatch();
        }

        [Inject]
        public TimersProxy TimersProxy;

        [Inject]
        public TimerSignals TimerSignals;

        [Inject]
        public INetBridge_Utils Srv;

        [Inject]
        public TimersUidProxy TimersUidProxy;
    }
}
