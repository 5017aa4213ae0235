/*
 * Moves a slot from Unvisible to Normal. It swaps the states at once, without a closing animation,
 * then plays the show animation on the target and completes when that animation ends.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.serialCrafting;

namespace Brirerix.gui.controls.serialCrafting
{
    internal class UIWaitTransitionFromUnvisibleToNormal : StateTransitionUI
    {
        /// <summary>
        /// These are public and can be changed before start runs; both default to the same name.
        /// </summary>
        public string TriggerShowName = "CellAwaitOpen";
        public string AnimShowName = "CellAwaitOpen";
        
        public UIWaitTransitionFromUnvisibleToNormal() : base()
        {
        }
        
        protected override void start()
        {
            // The target is deactivated before Enable, so the show animation starts from a hidden
            // state.
            if (targetState != null) targetState.Mediator.ChangeActive(false, "native");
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
