/*
 * Production ILogCommands. It builds log entries through StatDataFactory and runs them through
 * CmdLogInvoker, and it owns the lifetime of the unknown-error, application-log and presenter
 * services. It also resolves the error-window and report commands from the injector. Each service
 * is created on its first Start and reused after that, and Stop calls made before any Start do
 * nothing.
 */
using Brirerix.gui.debug;
using Brirerix.model.proxy.localizeText;
using Brirerix.logSystem.data;
using Brirerix.logSystem.service;
using Brirerix.statistic.core.data;
using Brirerix.statistic.implementation;
using Brirerix.utils.appTime;
using Mivotix.Di;

namespace Brirerix.logSystem.commands
{
    public class LogCommands : ILogCommands
    {
        [Inject] public IInjector Injector;

        [Inject] public LogProxy LogProxy;
        [Inject] public LogSignals Signals;
        [Inject] public StatDataFactory StatDataFactory;
        [Inject] public AppTimeService AppTime;
        [Inject] public AppProxy AppProxy;

        private ServiceUnknownErrors _serviceUnknownError;
        private CmdLogInvoker _logInvoker;
        private ServiceAppLogView _view;
        private ServiceApplicationLogHandler _applog;

        public void InvokeLog(BrirerixLogPrefix prefix, int code, string message)
        {
            // One CmdLogInvoker is reused for every call and re-initialised with a fresh entry
            // each time.
            if (_logInvoker == null)
            {
                _logInvoker = new CmdLogInvoker();
            }

            _logInvoker.Init(StatDataFactory.BuildLogInfo(code, prefix, message), Signals, LogProxy);
            _logInvoker.execute();
        }

        public void StartUnknownErrorService()
        {
            if (_serviceUnknownError == null)
            {
                _serviceUnknownError = new ServiceUnknownErrors();
                // This service gets its dependencies through Init rather than injection, sharing
                // the invoker's LogProxy and Signals so its entries land in the same store.
                _serviceUnknownError.Init(LogProxy, Signals, StatDataFactory);
            }
            _serviceUnknownError.Start();
        }

        public void StopUnknownErrorService()
        {
            if (_serviceUnknownError == null) return;
            _serviceUnknownError.Stop();
        }

        public void StartLogPresernter()
        {
            if (_view == null)
            {
                _view = new ServiceAppLogView();
                // ServiceAppLogView and ServiceApplicationLogHandler get their [Inject] fields
                // filled here, which their Start needs before subscribing.
                Injector.InjectInto(_view);
            }    
            _view.Start();
        }

        public void StopLogPresernter()
        {
            if (_view == null) return;
            
            _view.Stop();
        }

        public void StartApplicationLogService()
        {
            if (_applog == null)
            {
                _applog = new ServiceApplicationLogHandler();
                Injector.InjectInto(_applog);
            }
            
            _applog.Start();
        }

        public void StopApplicationLogService()
        {
            if(_applog == null) return;
            
            _applog.Stop();
        }

        public void ShowWindow(TextData head, TextData description, StatLogInfo info)
        {
            // The command is resolved from the injector rather than created with new, because its
            // UI dependencies are [Inject] fields.
            Injector.GetInstance<CmdLogViewWindow>().Init(head, description, info).execute();
        }

        public void SendToSlack(string str, string stackTrace)
        {
            Injector.GetInstance<CmdSendToSlack>().Init(str, stackTrace).execute();
        }
    }
}
