/*
 * Times each preloader phase by polling the observer's current phase key on every update tick.
 * When the key changes, the previous phase's duration goes into the log proxy's map, keyed by the
 * phase's string form. Start clears the map, resets the current phase to the null key and
 * subscribes Update to the observer's signal. Stop unsubscribes and stores the running phase's
 * elapsed time on the observer.
 */
using Glib.commands;
using Brirerix.logSystem.data;
using Brirerix.preloader;
using UnityEngine;

namespace Brirerix.logSystem.service
{
    public class ServiceCalcInitProccessDuration
    {
        private bool _isStarted;
        private ProgressPhaseKey _currentProccess;
        private float _timestamp;
        private AppPreloaderObserver _observer;
        private LogProxy _proxy;

        public void Start(AppPreloaderObserver observer, LogProxy proxy)
        {
            _proxy = proxy;
            // The proxy is replaced even on a repeated call, but a second Start does nothing else.
            if(_isStarted)
                return;
            _isStarted = true;
            _proxy.ProccessDurations.Clear();
            _observer = observer;
            _currentProccess = ProgressPhaseKey.Null();
            observer.Update.add(Update);
        }

        public void Stop()
        {
            if(!_isStarted)
                return;
            _isStarted = false;
            // The last running phase is not written to the map. Its elapsed time goes to
            // ProccessKeyTime instead.
            _observer.ProccessKeyTime = Time.realtimeSinceStartup - _timestamp;
            _observer.Update.remove(Update);
        }

        public void Update()
        {
            if(!_isStarted)
                return;

            if (!_currentProccess.IsEqual(_observer.ProccessKey))
            {
                // The null key is the state Start sets, so the first change only starts the clock
                // and writes nothing.
                if (!_currentProccess.IsNull())
                {
                    // Example: phase A is first seen at 2.0 s and phase B at 5.5 s, so A is
                    // recorded as 3.5. A phase seen again under the same string overwrites its
                    // earlier entry.
                    _proxy.ProccessDurations[_currentProccess.ToString()] = Time.realtimeSinceStartup - _timestamp;
                }
                _timestamp = Time.realtimeSinceStartup;
                _currentProccess = _observer.ProccessKey;
            }
        }
    }
}
