/*
 * Base transition that makes sure both states are initialized before the subclass's start runs.
 * Start stores and validates the states, then handles the old state and then the target. For each
 * one it either waits on the Inited promise or, when initialization has not begun, injects and
 * initializes the state itself. Subclasses call dispatchComplete to fire the Complete signal,
 * which is created on first use. Reset drops pending Inited listeners, and Destroy makes Start
 * throw.
 */
using System;
using org.osflash.signals;
using Mivotix.Di;

namespace Brirerix.controller.behaviors.stateMachine {
    public abstract class StateTransitionBase : IStateTransition {
        [Inject]
        public IInjector Injector;

        private Signal _complete;
        protected IState _oldState;
        protected IState _targetState;
        private bool _isDestroyed;

        protected abstract void start();

        protected abstract void reset();

        protected abstract void destroy();

        public void Destroy()
        {
            if (_isDestroyed) return;
            _isDestroyed = true;
            if (_complete != null) _complete.removeAll();
            _complete = null;
            destroy();
        }

        public Signal Complete
        {
            get
            {
                if (_complete == null) _complete = new Signal();
                return _complete;
            }
        }

        public void Reset()
        {
            if (_isDestroyed) return;
            // Removing the pending listeners stops a state that finishes initializing later from
            // starting an abandoned transition.
            if (_oldState != null) _oldState.Inited.remove(oldStateInited);
            if (_targetState != null) _targetState.Inited.remove(targetStateInited);
            reset();
        }

        public void Start(IState oldState, IState targetState)
        {
            // Start after Destroy throws, while Reset after Destroy is ignored.
            if(_isDestroyed) throw new Exception("isDestroyed==true");
            _oldState = oldState;
            _targetState = targetState;
            validateStates();

            // A null or already inited old state moves straight on to the target, and the target
            // is handled the same way before start.
            if (_oldState != null && !_oldState.IsInited)
            {
                _oldState.Inited.addOnce(oldStateInited);
                if (!_oldState.IsIniting)
                {
                    // With no injector the state is initialized without injection.
                    Injector?.InjectInto(_oldState);
                    _oldState.Initialize();
                }
            }
            else oldStateInited();
        }

        /// <summary>
        /// Runs before any initialization and may throw to reject the pair of states.
        /// </summary>
        protected virtual void validateStates() { }

        private void oldStateInited()
        {
            if (_targetState != null && !_targetState.IsInited)
            {
                _targetState.Inited.addOnce(targetStateInited);
                if (!_targetState.IsIniting)
                {
                    Injector?.InjectInto(_targetState);
                    _targetState.Initialize();
                }
            }
            else targetStateInited();
        }

        private void targetStateInited()
        {
            start();
        }

        protected void dispatchComplete()
        {
            if (_complete != null) _complete.dispatch();
        }
    }
}
