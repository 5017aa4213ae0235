/*
 * Relays log events to the preloader view between Start and Stop. Start must come first because it
 * injects Signals, which Stop also uses. The started flag drops any event still delivered after
 * Stop.
 */
using Brirerix.logSystem;
using Brirerix.preloader;
using Mivotix.Di;
using Brirerix.statistic.core.data;
using UnityEngine;

namespace Brirerix.app
{
    public class PreloaderLogHandler
    {
        [Inject]
        public LogSignals Signals;

        private PreloaderView _view;
        private bool _isStarted;

        public void Start(IInjector injector, PreloaderView view)
        {
            _isStarted = true;
            injector.InjectInto(this);
            _view = view;
            Signals.LogInvoked.add(onLogInvoked);
        }

        public void Stop()
        {
            _isStarted = false;
            Signals.LogInvoked.remove(onLogInvoked);
        }

        private void onLogInvoked(StatLogInfo info)
        {
            if (_isStarted == false)
            {
                return;
            }

            // The view may be null, in which case events are dropped.
            if (_view != null)
            {
                _view.OnLogInvoked(info);
            }
        }
    }
}
