/*
 * Runs a life cycle of string states for a behavior: init moves created to stop, play and stop
 * toggle between stop and play, and destroy ends it from any state. Subclasses hook _init, _start,
 * _stop and _destroy; _start and _stop run only while the behavior is both playing and enabled, so
 * toggling enabled during play starts or stops it as well. Enabled is the combined value of a
 * BooleanComposite keyed by caller, true until some key sets it false.
 */
using System;
using Mivotix.Di;
using Glib.utils;

namespace Glib.behavior {
    public class Behavior {
        [Inject] public IInjector injector;
        /// <summary>
        /// Shared counter giving each instance a distinct _uid, used in behaviorKey.
        /// </summary>
        private static int UID=0;
        public string state="created";
        private BooleanComposite _enabled;
        protected int _uid;
        protected string behaviorKey {
            get {
                return "Behavior"+_uid;
            }
        }
        public Behavior() {
            _uid = UID++;
        }
        public bool enabled {
            get {
                // With no composite created yet, the behavior counts as enabled.
                return _enabled!=null?_enabled.Value:true;
            }
        }
        protected bool _inProccess {
            get {
                return state =="play" && enabled;
            }
        }
        public void init () {
            if (state!=BehState.CREATED) {
                throw new Exception("UIBehavior::init:: state!='created'");
            }
            state = BehState.STOP;
            _init();
        }
        public void play () {
            if (state != BehState.PLAY && state != BehState.STOP) {
                throw new Exception("UIBehavior::play:: state!='play or stop'");
            }
            if (state == BehState.STOP) {
                state = BehState.PLAY;
                if (enabled) {
                    _start();
                }
            }
        }
        public void removeEnabled(string key) {
            if ( _enabled == null ) {
                return;
            }
            bool old = enabled;
            _enabled.RemoveKey(key);
            if (old==enabled) {
                return;
            }
            _enabledChanged();
        }
        /// <summary>
        /// Each key votes separately: after setEnabled(false,"a") and setEnabled(false,"b"),
        /// setEnabled(true,"a") leaves it disabled until "b" is also set true or removed.
        /// </summary>
        public void setEnabled(bool value,string key="native") {
            bool old = enabled;
            if (_enabled==null) {
                _enabled = new BooleanComposite();
            }
            _enabled.SetValue(key,value);
            // An unchanged combined value triggers no _start or _stop.
            if (old==enabled) {
                return;
            }
            _enabledChanged();
        }
        /// <summary>
        /// Called only after the combined value flipped; outside play state nothing runs here,
        /// since play and stop check enabled themselves.
        /// </summary>
        private void _enabledChanged() {
            if (_enabled==null || _enabled.Value ) {
                if (state==BehState.PLAY) {
                    _start();
                }
            } else {
                if (state==BehState.PLAY) {
                    _stop();
                }
            }
        }
        public void stop () {
            if (state != BehState.PLAY && state != BehState.STOP) {
                throw new Exception("UIBehavior::stop:: state!='play or stop'");
            }
            if (state == BehState.PLAY) {
                state = BehState.STOP;
                if (enabled) {
                    _stop();
                }
            }
        }
        /// <summary>
        /// Repeat calls do nothing; a playing, enabled behavior is stopped before _destroy runs.
        /// </summary>
        public void destroy() {
            if (state != BehState.DESTROYED) {
                if (state == BehState.PLAY && enabled) {
                    _stop();
                }
                state = BehState.DESTROYED;
                _destroy();
            }
        }
        /// <summary>
        /// The base init only calls checkBehavior, so an override that skips base loses that check.
        /// </summary>
        virtual protected void _init() {checkBehavior();}
        virtual protected void checkBehavior() {}
        virtual protected void _start() {}
        virtual protected void _stop() {}
        virtual protected void _destroy() {}
    }

    public class BehState {
        public const string CREATED = "created";
        public const string STOP = "stop";
        public const string PLAY = "play";
        public const string DESTROYED = "destroyed";
    }
}
