/*
 * Short entry points that tag a code and an optional message with a prefix and hand them to
 * ILogCommands.InvokeLog. In LogCommands, that call stores, prints and dispatches the entry.
 */
using Brirerix.logSystem.commands;
using Brirerix.logSystem.data;
using Mivotix.Di;

namespace Brirerix.logSystem
{
    public class LogFacade
    {
        [Inject] public ILogCommands Commands;

        public void AppLog(int code, string message = null)
        {
            Commands.InvokeLog(BrirerixLogPrefix.AppLog, code, message);
        }

        public void AppError(int code, string message = null)
        {
            Commands.InvokeLog(BrirerixLogPrefix.AppError, code, message);
        }

        public void ServerError(int code, string message = null)
        {
            Commands.InvokeLog(BrirerixLogPrefix.ServerError, code, message);
        }
    }
}
