/*
 * Transition that hides both states and plays an animal slot mediator between them. Once the
 * mediator is initialized it gets the slot info from DataFunction, is attached to the parent and
 * shown, and its CompleteSgn ends the transition by hiding it and enabling the target state. With
 * no usable mediator or no DataFunction the target is enabled at once, and a null data result
 * skips the animation.
 */
using System;

using Brirerix.gui.controls.animal;

using Brirerix.model.proxy.farms;

namespace Brirerix.controller.behaviors.stateMachine {
    public class StateTransitionAnimal : StateTransitionBase {
        /// <summary>
        /// Called when the mediator is ready, not when the transition starts, so the data reflects
        /// that moment.
        /// </summary>
        public Func<FarmSlotViewInfo> DataFunction;


        private gui.controls.IUiMediatorComposite _parent;
        private UiAnimalSlotTransition _transitionMediator;

        public StateTransitionAnimal(gui.controls.IUiMediatorComposite parent, UiAnimalSlotTransition transitionMediator) {
            _parent = parent;
            _transitionMediator = transitionMediator;
            // The mediator starts hidden and detached, and only showMediator attaches it.
            hideMediator();
        }

        protected override void start() {
            if (_targetState != null) _targetState.Disable();
            if (_oldState != null) _oldState.Disable();

            // Both states are disabled first, so when the mediator is missing or destroyed the
            // target is enabled without animation.
            if (_transitionMediator == null || _transitionMediator.State == gui.controls.UiMediatorState.Destroyed || DataFunction == null) transitionComplete();
            else if (_transitionMediator.IsInited) transitionStateInited();
            else {
                // If initialization was already started elsewhere, the transition only waits for
                // Inited. Otherwise it injects the mediator and initializes it under the parent's
                // transform.
                _transitionMediator.Inited.addOnce(transitionStateInited);
                if (!_transitionMediator.IsIniting) {
                    Injector.InjectInto(_transitionMediator);
                    _transitionMediator.Initialize(_parent.gameObject.transform);
                }
            }
        }

        private void transitionStateInited() {
            var data = DataFunction != null ? DataFunction() : null;
            // With no data the mediator is hidden again before the target is enabled.
            if (data == null) onComplete();
            else showMediator(data);
        }

        private void onComplete() {
            hideMediator();
            transitionComplete();
        }

        private void showMediator(FarmSlotViewInfo data) {
            if (_transitionMediator != null) {
                if (_parent != null) _parent.AddChild(_transitionMediator);
                _transitionMediator.ChangeActive(true, "native");
                _transitionMediator.Enable();
                // The completion listener is attached before the data is given, so a completion
                // signalled while accepting the data still reaches onComplete.
                _transitionMediator.CompleteSgn.addOnce(onComplete);
                _transitionMediator.AcceptData(data);
            }
        }
        private void hideMediator() {
            if (_transitionMediator != null) {
                _transitionMediator.Disable();
                _transitionMediator.ChangeActive(false, "native");
                if (_parent != null) _parent.RemoveChild(_transitionMediator);
            }
        }



        private void transitionComplete() {
            // The target is enabled only here, after the animation or after a skip.
            if (_targetState != null) _targetState.Enable();
            dispatchComplete();
        }

        /// <summary>
        /// Reset detaches the listeners and hides the mediator without enabling the target, leaving
        /// that to the state machine.
        /// </summary>
        protected override void reset() {
            if (_transitionMediator != null) {
                _transitionMediator.CompleteSgn.remove(onComplete);
                _transitionMediator.Inited.remove(transitionStateInited);
                _parent.RemoveChild(_transitionMediator);
                _transitionMediator.ChangeActive(false, "native");
            }
        }

        /// <summary>
        /// Unlike reset, this destroys the mediator for good.
        /// </summary>
        protected override void destroy() {
            if (_transitionMediator != null) {
                _transitionMediator.CompleteSgn.remove(onComplete);
                _parent.RemoveChild(_transitionMediator);
                _transitionMediator.ChangeActive(false, "native");
                _transitionMediator.Destroy(true);
                _transitionMediator = null;
            }
        }
    }
}
