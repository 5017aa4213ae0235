/*
 * Transition with no animation: once both states are initialized, it disables the old state,
 * enables the target and signals completion in the same call.
 */
namespace Brirerix.controller.behaviors.stateMachine {
    internal class StateTransitionImmediately : StateTransitionBase {
        protected override void start() {
            if (_oldState != null) _oldState.Disable();
            if (_targetState != null) _targetState.Enable();
            dispatchComplete();
        }

        protected override void reset() { }

        protected override void destroy() { }
    }
}
