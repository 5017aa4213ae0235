/*
 * ILogCommands implementation in which every method is empty. Logs are neither stored, printed nor
 * dispatched, no service starts, and no window or report is produced, so LogFacade calls routed
 * through it have no effect.
 */
using Brirerix.model.proxy.localizeText;
using Brirerix.logSystem.data;
using Brirerix.statistic.core.data;

namespace Brirerix.logSystem.commands
{
    public class LogCommandsMock : ILogCommands
    {
        public void InvokeLog(BrirerixLogPrefix prefix, int code, string message)
        {
        }

        public void StartUnknownErrorService()
        {
        }

        public void StopUnknownErrorService()
        {
        }

        public void StartLogPresernter()
        {
        }

        public void StopLogPresernter()
        {
        }

        public void StartApplicationLogService()
        {
        }

        public void StopApplicationLogService()
        {
        }

        public void ShowWindow(TextData head, TextData description, StatLogInfo info)
        {
        }

        public void SendToSlack(string str, string stackTrace)
        {
        }
    }
}
