/*
 * Computes a per-session identifier and signals when it is ready. Without an advertising id, the
 * value comes from MathUtil.LongRandom with bounds 0 and Int64.MaxValue and a new Random. With
 * one, the id's CRC32 is shifted into the high 32 bits and the current Unix time in seconds fills
 * the low 32 bits. SessionIdCalculated is dispatched on either path.
 */
using Glib.crypto;
using Glib.math;
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.app;
using System;
using Brirerix.userData;

namespace Brirerix.initApp {
    public class CmdCalcSessionInfo :  ICommand
    {
        [Inject]
        public UserProxy UserProxy;

        [Inject]
        public AppSignals AppSignals;

        public CmdCalcSessionInfo()
        {
        }

        public void execute()
        {
            if (string.IsNullOrEmpty(UserProxy.AdvId))
            {
                Settings.SessionId = MathUtil.LongRandom(0, Int64.MaxValue, new Random());
            }
            else
            {
                long hash = CRC32.calculate(UserProxy.AdvId);
                long currentTime = (long)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;
                // The cast to uint keeps only the low 32 bits of the seconds count, and the OR
                // fills them under the shifted hash. Example: hash 1 gives 0x1_0000_0000 plus the
                // time.
                Settings.SessionId = hash << 32 | (uint)currentTime;
            }

            AppSignals.SessionIdCalculated.dispatch();
        }
    }
}
