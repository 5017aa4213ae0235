/*
 * Plays a hide animation on the old state's mediator, then switches the states and plays a show
 * animation on the target's mediator, completing when the show ends.
 */
namespace Brirerix.controller.behaviors.stateMachine {
    public class StateTransitionUIAnim : StateTransitionUI {
        public string TriggerShowName = "Open";
        public string AnimShowName = "Open";

        public string TriggerHideName = "Close";
        public string AnimHideName = "Close";

        protected override void start() {
            // The target is kept inactive during the hide. Enable in onHideComplete makes it
            // active again, which playAnim needs before it will animate.
            if (targetState != null) targetState.Mediator.ChangeActive(false, "native");
            // The old mediator is disabled but left active, so its hide animation can still play.
            if (oldState != null) oldState.Mediator.Disable();
            playStateAnim(oldState, onHideComplete, AnimHideName, TriggerHideName);
        }

        private void onHideComplete() {
            if (_oldState != null) _oldState.Disable();
            if (_targetState != null) _targetState.Enable();
            playStateAnim(targetState, onShowComplete, AnimShowName, TriggerShowName);
        }

        private void onShowComplete()
        {
            dispatchComplete();
        }
    }
}
