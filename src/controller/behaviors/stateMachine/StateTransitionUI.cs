/*
 * Base for transitions that animate the state mediators themselves. Both states must be
 * StateUIMediator or null, and playAnim runs a UIAnimTask on a mediator and then calls the given
 * callback. A mediator that is null or not active in the hierarchy gets no animation, and the
 * callback runs at once. Reset and Destroy cancel the running animation by its Uid.
 */
using System;
using Brirerix.gui.controls;
using Brirerix.gui.controls.cmds;
using Brirerix.gui.core.animations;
using Mivotix.Di;

namespace Brirerix.controller.behaviors.stateMachine {
    public abstract class StateTransitionUI : StateTransitionBase {
        [Inject]
        public UICmds UICmds;

        private UIAnimTask _task;
        private Action _callback;

        protected override void validateStates()
        {
            // Thrown from Start before any initialization, because the base class validates first.
            if (_oldState != null && !(_oldState is StateUIMediator)) throw new Exception("oldState is not StateUIMediator");
            if(_targetState != null && !(_targetState is StateUIMediator)) throw new Exception("_targetState is not StateUIMediator");
        }

        protected StateUIMediator oldState => _oldState as StateUIMediator;

        protected StateUIMediator targetState => _targetState as StateUIMediator;

        protected void playStateAnim(StateUIMediator state, Action callback, string animName, string triggerName)
        {
            playAnim(state?.Mediator, callback, animName, triggerName);
        }

        protected void playAnim(IUIMediator mediator, Action callback, string animName, string triggerName) {
            // Only one callback is kept, so a new playAnim replaces one that is still pending.
            _callback = callback;
            if (mediator != null && mediator.gameObject.activeInHierarchy) {
                _task = new UIAnimTask() {
                    Target = mediator,
                    CompleteClb = animComplete,
                    AnimName = animName,
                    TriggerName = triggerName
                };
                UICmds.PlayAnim(_task);
            } else animComplete();
        }

        private void animComplete() {
            // Cleared before the callback, because a callback such as the next playStateAnim may
            // store a new task that must survive.
            _task = null;
            if (_callback != null) _callback();
        }

        protected override void reset() {
            if (_task != null) UICmds.ResetAnim(_task.Uid);
            _task = null;
        }

        protected override void destroy() {
            if (_task != null) UICmds.ResetAnim(_task.Uid);
            _task = null;
        }
    }
}
