/*
 * Declares log commands: a log call with a prefix, code and message, start and stop pairs for
 * three services, a window built from text data and stat info, and sending a message with its
 * stack trace to Slack.
 */
using Brirerix.logSystem.data;
using Brirerix.metrics;
using Brirerix.model.proxy.localizeText;
using Brirerix.statistic.core;
using Brirerix.statistic.core.data;

namespace Brirerix.logSystem.commands
{
    public interface ILogCommands
    {
        void InvokeLog(BrirerixLogPrefix prefix, int code, string message);

        void StartUnknownErrorService();
        void StopUnknownErrorService();

        void StartLogPresernter();
        void StopLogPresernter();

        void StartApplicationLogService();
        void StopApplicationLogService();

        void ShowWindow(TextData head, TextData description, StatLogInfo info);
        
        void SendToSlack(string str, string stackTrace);
    }
}
