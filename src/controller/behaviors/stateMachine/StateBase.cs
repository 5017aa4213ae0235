/*
 * Base for states used by the state machine. Enable and Disable throw once Destroy has run, and
 * Destroy calls the subclass hook only on its first call. Subclasses report their initialization
 * status and provide the Inited promise that transitions wait on.
 */
using System;
using Mivotix.Di;

namespace Brirerix.controller.behaviors.stateMachine {
    public abstract class StateBase : IState {
        private bool _destroyed;

        public abstract bool IsInited { get; }
        public abstract bool IsIniting { get; }
        public abstract void Initialize();
        public abstract org.osflash.signals.Promise Inited { get; }

        protected abstract void enable();
        protected abstract void disable();
        protected abstract void destroy();

        public void Enable() {
            if (_destroyed) throw new Exception("IState is destroyed");
            enable();
        }
        public void Disable() {
            if (_destroyed) throw new Exception("IState is destroyed");
            disable();
        }

        public void Destroy() {
            if (_destroyed) return;
            _destroyed = true;
            destroy();
        }
    }
}
