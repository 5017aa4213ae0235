/*
 * Switches among named IState objects by running a transition between the state currently shown
 * (ViewedState) and the one requested (TargetState). Transitions are looked up first by a
 * "from_to" key, then by the "default" key, and otherwise an immediate transition is used. A
 * change requested while a transition is running either forces that transition to finish at once
 * (ChangeState) or waits for it and continues from the state it shows
 * (ChangeStateAfterTransition). Changes are accepted only while the behavior is enabled.
 */
using System;
using System.Collections.Generic;
using Glib.utils;
using org.osflash.signals;
using Mivotix.Di;

using Brirerix.gui.controls;

namespace Brirerix.controller.behaviors.stateMachine
{
    public class StateMachine : CustomBehavior
    {
        [Inject]
        public IInjector Injector;

        /// <summary>
        /// States by name. AddState disables each state as it is registered.
        /// </summary>
        private Dictionary<string, IState> _states = new Dictionary<string, IState>();
        /// <summary>
        /// Key of the fallback transition used when no "from_to" key matches.
        /// </summary>
        private const string DEFAULT = "default";
        /// <summary>
        /// Set as soon as a change starts. _viewedState catches up only when the transition
        /// completes, so the two differ during a transition.
        /// </summary>
        private string _targetState;
        private string _viewedState;
        /// <summary>
        /// Pending request queued behind a running transition by ChangeStateAfterTransition;
        /// created on first use and reused after that.
        /// </summary>
        private WaitMetrics _waitMetrics;
        private Signal _transitionComplete;
        private Signal _changed;
        private IStateTransition _currentTransition;

        public bool UseLog;

        private IStateTransition _immediatelyTransition;

        /// <summary>
        /// When false, the target survives Disable and is shown again on the next Enable.
        /// </summary>
        public bool ResetTargetStateOnDisable;
		public IUiMediatorComposite Parent;

        private Dictionary<string, IStateTransition> _targetTransitions;
        public bool InTransition => _currentTransition != null;

        /// <summary>
        /// Both signals are created on first access and fire after every completed transition,
        /// TransitionComplete first.
        /// </summary>
        public Signal TransitionComplete => _transitionComplete ?? (_transitionComplete = new Signal());
        public Signal Changed => _changed ?? (_changed = new Signal());
        public string TargetState => _targetState;
        public string ViewedState => _viewedState;

        protected override void enable()
        {
            base.enable();
            // Disable cleared _viewedState, so the remembered target is shown again with the
            // immediate transition, starting from a null old state.
            if (!string.IsNullOrEmpty(_targetState) && _states.ContainsKey(_targetState)) changeState(_targetState, false);
        }
        protected override void disable()
        {
            resetCurrentTransition();
            // Every state is disabled, not only the visible one, because a reset transition may
            // leave either side enabled.
            foreach (var state in _states.Values) state.Disable();
            _viewedState = null;
            if (ResetTargetStateOnDisable) _targetState = null;
            base.disable();
        }
        public void AddTransition(IStateTransition transition)
        {
            if (transition == null) throw new ArgumentNullException("transition==null");
            addTransition(DEFAULT, transition);
        }
        public void AddTransition(string fromState, string toState, IStateTransition transition)
        {
            if (string.IsNullOrEmpty(fromState)) throw new ArgumentException("fromState IsNullOrEmpty");
            if (string.IsNullOrEmpty(toState)) throw new ArgumentException("toState IsNullOrEmpty");
            if (transition == null) throw new ArgumentNullException("transition==null");

            // For "list" and "shop" the key is "list_shop", the same format _getNeedTransition
            // builds.
            addTransition(fromState + "_" + toState, transition);
        }

        private void addTransition(string key, IStateTransition transition)
        {
            if (_targetTransitions == null) _targetTransitions = new Dictionary<string, IStateTransition>();

            // Transitions are injected here, so their [Inject] fields are set before Start.
            Injector.InjectInto(transition);

            // A second transition with the same key replaces the first.
            _targetTransitions[key] = transition;
        }

        public void AddState(string key, IState state)
        {
            if(string.IsNullOrEmpty(key)) throw new ArgumentException("key IsNullOrEmpty");
            if (state == null) throw new ArgumentNullException("state==null");

            // A registered state stays disabled until a transition enables it.
            state.Disable();
            _states[key] = state;
        }

        public void ChangeStateAfterTransition(string state, bool useTransition = true)
        {
            if (BehaviorState != BehStates.Enabled) throw new Exception("BehaviorState==" + BehaviorState);
            // Asking again for the current target, even one still being transitioned to, does
            // nothing.
            if (_targetState == state) return;
            if (!_states.ContainsKey(state)) throw new ArgumentException("_states.ContainsKey" + state);

			if(_waitMetrics == null) _waitMetrics = new WaitMetrics();
            _waitMetrics.UseTransition = useTransition;
            // A later request behind the same transition keeps the state that transition will show.
            if (_currentTransition == null || _waitMetrics.TargetState == null) _waitMetrics.ViewedState = _targetState;
            _waitMetrics.TargetState = state;

            // With no running transition this behaves like ChangeState.
            if (_currentTransition == null) changeState(state, useTransition);
            else
            {
                // Otherwise the running transition keeps playing, but its end is redirected:
                // transitionComplete is detached so ViewedState does not jump to the new target,
                // and prevTransitionComplete starts the queued change. Example: during A to B, a
                // request for C records ViewedState B, a later request for D keeps B, and when A
                // to B ends the machine runs B to D.
                _targetState = state;
                _currentTransition.Complete.remove(transitionComplete);
                _currentTransition.Complete.addOnce(prevTransitionComplete);
            }
        }
        private void prevTransitionComplete()
        {
            // The state the interrupted transition was showing becomes the starting point of the
            // queued change.
            _viewedState = _waitMetrics.ViewedState;
            _currentTransition = null;
            changeState(_targetState, _waitMetrics.UseTransition);
        }
        public void ChangeState(string state, bool useTransition = true)
        {
            if (BehaviorState != BehStates.Enabled) throw new Exception("BehaviorState==" + BehaviorState);
            if (_targetState == state) return;
            if (!_states.ContainsKey(state)) throw new ArgumentException("_states.ContainsKey" + state);
            changeState(state, useTransition);
        }
        private void changeState(string toState, bool useTransition)
        {
            // A running transition is finished at once: the viewed state is disabled, the target
            // is enabled and the signals fire, so the new change starts from the old target.
            if (_currentTransition != null) completeCurrentTransition();
            // Clearing the pending target lets the next ChangeStateAfterTransition record
            // ViewedState anew.
            if (_waitMetrics != null) _waitMetrics.TargetState = null;

            _targetState = toState;
            // On the first change ViewedState is null, so the transition receives a null old
            // state.
            _currentTransition = _getNeedTransition(ViewedState, toState, useTransition);
            _currentTransition.Complete.addOnce(transitionComplete);
            _currentTransition.Start(GetState(ViewedState), GetState(toState));
        }
        private void completeCurrentTransition()
        {
            if (_currentTransition != null)
            {
                // When the target is the viewed state, that state stays enabled.
                if (ViewedState != _targetState)
                {
                    var oldState = GetState(ViewedState);
                    if (oldState != null) oldState.Disable();
                }
                var state = GetState(_targetState);
                if (state != null) state.Enable();
                resetCurrentTransition();
                transitionComplete();
            }
        }


        private void resetCurrentTransition()
        {
            if (_currentTransition != null)
            {
                // The machine's listener is removed before Reset, so the abandoned transition
                // cannot report completion later.
                _currentTransition.Complete.removeAll();
                _currentTransition.Reset();
                _currentTransition = null;
            }
        }

        private void transitionComplete()
        {
            _viewedState = _targetState;
            _currentTransition = null;
            if (_transitionComplete != null) _transitionComplete.dispatch();
            if (_changed != null) _changed.dispatch();
        }
        /// <summary>
        /// An empty name gives null, or throws when strong is set. A strong lookup also throws for
        /// a name that was never added.
        /// </summary>
        public IState GetState(string state, bool strong = false)
        {
            if (string.IsNullOrEmpty(state))
            {
                if (strong) throw new ArgumentException("string.IsNullOrEmpty(state)");
                return null;
            }

            if (strong && !_states.ContainsKey(state)) throw new ArgumentException("!_states.ContainsKey" + state);
            return _states.Get(state);
        }
        /// <summary>
        /// Example: from "list" to "shop" the lookup tries "list_shop", then "default", then the
        /// immediate transition. With useTransition false, or with no transitions added, the
        /// immediate transition is always used, and with an empty old state the "from_to" lookup is
        /// skipped.
        /// </summary>
        private IStateTransition _getNeedTransition(string oldState, string currentState, bool useTransition)
        {
            if (useTransition && _targetTransitions != null)
            {
                if (!string.IsNullOrEmpty(oldState) && !string.IsNullOrEmpty(currentState))
                {
                    var key = oldState + "_" + currentState;
                    if (_targetTransitions.ContainsKey(key)) return _targetTransitions[key];
                }
                if(_targetTransitions.ContainsKey(DEFAULT))return _targetTransitions[DEFAULT];
            }
            // One immediate transition is created on first need and reused for all later changes.
            if(_immediatelyTransition == null) _immediatelyTransition = new StateTransitionImmediately();
            return _immediatelyTransition;
        }

        private class WaitMetrics
        {
            public bool UseTransition;
            public string ViewedState;
            public string TargetState;
        }

        /// <summary>
        /// Destroys every transition and state and removes all signal listeners. _states is null
        /// afterwards.
        /// </summary>
        protected override void destroy()
        {
            _currentTransition = null;
            if (_immediatelyTransition != null)
            {
                _immediatelyTransition.Destroy();
                _immediatelyTransition = null;
            }
            if (_targetTransitions != null)
            {
                foreach (var transition in _targetTransitions.Values) transition.Destroy();
                _targetTransitions = null;
            }
            if (_transitionComplete != null)
            {
                _transitionComplete.removeAll();
                _transitionComplete = null;
            }
            if (_changed != null)
            {
                _changed.removeAll();
                _changed = null;
            }
            if (_states != null)
            {
                foreach (var state in _states.Values) state.Destroy();
                _states = null;
            }
            base.destroy();
        }
    }
}
