/*
 * Transition that shows a separate mediator and plays one animation on it between two states. Both
 * states are disabled, and the mediator is initialized if needed, activated, enabled, given
 * DataFunction's result and animated through UICmds. When the animation ends, the mediator is
 * hidden and detached and the target state is enabled before completion is signalled. A missing or
 * destroyed mediator skips straight to enabling the target.
 */
using System;
using Brirerix.gui.core.animations;
using Mivotix.Di;
using UnityEngine;

using Brirerix.gui.controls.cmds;
using Brirerix.gui.controls;

namespace Brirerix.controller.behaviors.stateMachine {
    public class StateTransitionDynamicUI<TData> : StateTransitionBase {
        [Inject]
        public UICmds UICmds;

        /// <summary>
        /// Trigger and animation names passed to the UIAnimTask, both "Open" by default.
        /// </summary>
        public string TriggerName = "Open";
        public string AnimName = "Open";
        /// <summary>
        /// Optional. When null the mediator gets no data. Otherwise it is called on every show.
        /// </summary>
        public Func<TData> DataFunction;

        private gui.controls.IUiMediatorComposite _parent;
        private IUIMediator _transitionMediator;

        /// <summary>
        /// Kept so reset and destroy can cancel the running animation by its Uid.
        /// </summary>
        private UIAnimTask _task;

        public StateTransitionDynamicUI(gui.controls.IUiMediatorComposite parent, IUIMediator transitionMediator) {
            _parent = parent;
            _transitionMediator = transitionMediator;
        }

        protected override void start() {
            if (_targetState != null) _targetState.Disable();
            if (_oldState != null) _oldState.Disable();

            if (_transitionMediator == null || _transitionMediator.State == gui.controls.UiMediatorState.Destroyed) transitionComplete();
            else if (_transitionMediator.IsInited) transitionStateInited();
            else {
                _transitionMediator.Inited.addOnce(transitionStateInited);
                if (!_transitionMediator.IsIniting) {
                    Injector.InjectInto(_transitionMediator);
                    // Initialized under the parent's transform and attached to the parent before
                    // Inited is awaited.
                    _transitionMediator.Initialize(_parent.gameObject.transform);
                    _parent.AddChild(_transitionMediator);
                }
            }
        }

        private void transitionStateInited()
        {
            _transitionMediator.ChangeActive(true, "native");
            _transitionMediator.Enable();
            if(DataFunction != null)_transitionMediator.AcceptData(DataFunction());
            playAnim();
        }

        protected virtual void playAnim()
        {
            _task = new UIAnimTask()
            {
                Target = _transitionMediator,
                TriggerName = TriggerName,
                AnimName = AnimName,
                CompleteClb = onComplete
            };
            UICmds.PlayAnim(_task);
        }

        private void onComplete() {
            // Cleared first so a later reset does not try to cancel an animation that has already
            // finished.
            _task = null;
            _transitionMediator.Disable();
            _transitionMediator.ChangeActive(false, "native");
            _parent.RemoveChild(_transitionMediator);
            transitionComplete();
        }
        private void transitionComplete() {
            if (_targetState != null) _targetState.Enable();
            dispatchComplete();
        }

        protected override void reset() {
            // Reset cancels the animation, hides and detaches the mediator, and leaves the target
            // disabled.
            if (_task != null) UICmds.ResetAnim(_task.Uid);

            if (_transitionMediator != null)
            {
                _transitionMediator.Inited.remove(transitionStateInited);
                _parent.RemoveChild(_transitionMediator);
                _transitionMediator.ChangeActive(false, "native");
            }
        }

        protected override void destroy() {
            if(_task != null) UICmds.ResetAnim(_task.Uid);
            if(_transitionMediator != null) {
                _parent.RemoveChild(_transitionMediator);
                _transitionMediator.ChangeActive(false, "native");
                _transitionMediator.Destroy(true);
                _transitionMediator = null;
            }
        }
    }
}
