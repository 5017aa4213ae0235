/*
 * While started, catches Unity console messages of type Error or Exception and records each as an
 * AppLog entry with code UncaughtError, using the message as text and attaching the stack trace.
 * Each one runs through a fresh CmdLogInvoker, so it is stored, printed and dispatched. Other
 * message types are ignored.
 */
using Brirerix.logSystem.commands;
using Brirerix.logSystem.data;
using Brirerix.statistic.core.data;
using Brirerix.statistic.implementation;
using UnityEngine;

namespace Brirerix.logSystem.service
{
    public class ServiceUnknownErrors
    {
        private LogProxy _proxy;
        private LogSignals _signals;
        private StatDataFactory _statDataFactory;
        private bool IsStarted = false;

        /// <summary>
        /// Must be called before Start, because the handler relies on these references.
        /// </summary>
        public void Init(LogProxy proxy, LogSignals signals, StatDataFactory statDataFactory)
        {
            _proxy = proxy;
            _signals = signals;
            _statDataFactory = statDataFactory;
        }

        public void Start()
        {
            if (IsStarted) return;
            IsStarted = true;
            
            // Application.logMessageReceived fires for messages logged through Unity's Debug API,
            // and the IsStarted guard keeps the handler from being added twice.
            Application.logMessageReceived += applicationOnLogMessageReceived;
        }

        public void Stop()
        {
            if (!IsStarted) return;
            IsStarted = false;
            
            Application.logMessageReceived -= applicationOnLogMessageReceived;
        }

        private void applicationOnLogMessageReceived(string condition, string stackTrace, LogType type)
        {
            switch (type)
            {
                case LogType.Error:
                case LogType.Exception:
                    StatLogInfo info = generateLogInfo(condition);
                    info.StackTrace = stackTrace;
                    // A new invoker per message keeps this path separate from the one invoker that
                    // LogCommands reuses.
                    CmdLogInvoker cmdLogInvoker = new CmdLogInvoker();
                    cmdLogInvoker.Init(info, _signals, _proxy);
                    cmdLogInvoker.execute();
                    break;
                default:
                    break;
            }
        }

        private StatLogInfo generateLogInfo(string condition)
        {
            int code = ErrorCode.UncaughtError; 
        
            var info = _statDataFactory.BuildLogInfo(code, BrirerixLogPrefix.AppLog, condition);
            return info;
        }
    }
}
