/*
 * Progress command that sets up the shared Google auth instance and finishes once availability is
 * known. If the instance is already initialised it completes at once. Otherwise it builds a
 * context whose App adapter exposes the app's active state and its pause and update signals, and
 * initialises the instance. It then copies the web client id and the log setting onto the proxy,
 * subscribes once to AvailableUpdated, and asks for an availability update.
 */
using Glib.commands;
using Brirerix.app;
using Brirerix.Glib.google;
using Brirerix.Glib.google.auth;
using org.osflash.signals;
using Mivotix.Di;
using UnityEngine;
using Debug = UnityEngine.Debug;

namespace Brirerix.controller.google
{
    public class CmdConfigureGoogle : ProgressCommand
    {
        /// <summary>
        /// Adapts the app's signals and proxy to the IApp contract. Each member returns false or
        /// null until Init supplies them.
        /// </summary>
        private class App : IApp
        {
            private AppSignals _appSignals;
            private AppProxy _appProxy;

            public IApp Init(AppSignals appSignals, AppProxy appProxy)
            {
                _appSignals = appSignals;
                _appProxy = appProxy;
                return this;
            }

            public bool IsActive()
            {
                return _appProxy != null && _appProxy.IsActive;
            }

            /// <summary>
            /// Backed by PauseChanged, so every pause toggle is reported as an active-state change.
            /// </summary>
            public Signal OnActiveChanged
            {
                get { return _appSignals == null ? null : _appSignals.PauseChanged; }
            }

            public Signal OnUpdate
            {
                get { return _appSignals == null ? null : _appSignals.Update; }
            }
        }

        [Inject] public AppSignals AppSignals;
        [Inject] public AppProxy AppProxy;

        public override void execute()
        {
            base.execute();
            if (GoogleAuthInstance.IsInited())
            {
                _execute_complete();
            }
            else
            {
                GoogleContext context = new GoogleContext()
                {
                    App = new App().Init(AppSignals, AppProxy),
                };
                GoogleAuthInstance.Init(context);
                GoogleAuthInstance.Instance.Proxy.WebClientId = Settings.WebClientId;
                GoogleAuthInstance.Instance.Proxy.UseLog = Settings.USE_LOG;
                // Subscribed before UpdateAvailable so that a dispatch made during that call is
                // not missed.
                GoogleAuthInstance.Instance.Signals.AvailableUpdated.addOnce(OnAvailableUpdated);
                GoogleAuthInstance.Instance.UpdateAvailable();
            }
        }

        private void OnAvailableUpdated()
        {
            _execute_complete();
        }
    }
}
