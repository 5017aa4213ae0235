/*
 * Shared signal that CmdLogInvoker dispatches with each StatLogInfo it records.
 */
using Brirerix.statistic.core.data;
using org.osflash.signals;

namespace Brirerix.logSystem
{
    public class LogSignals
    {
        public readonly Signal<StatLogInfo> LogInvoked = new Signal<StatLogInfo>();
    }
}
