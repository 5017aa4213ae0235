/*
 * Moves a slot from Buy to Unvisible. It brings the buy mediator's inner machine to "Normal"
 * first, waiting for that change if needed, then plays "Close" on its normal view. It then
 * disables the old state, enables the target and completes. Unlike the Buy to Normal path, no show
 * animation follows.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.serialCrafting;

namespace Brirerix.gui.controls.serialCrafting
{
    internal class UIWaitTransitionFromBuyToUnvisible : StateTransitionUI
    {
        private UISerialCraftWaitBuy _buyState;

        public UIWaitTransitionFromBuyToUnvisible(UISerialCraftWaitBuy buyState)
        {
            _buyState = buyState;
        }

        protected override void start()
        {
            if (targetState != null) targetState.Mediator.ChangeActive(false, "native");
            // ожидаем закрытия BuyState и переключимся на нормальный стэйт
            if (_buyState.StateMachine.ViewedState != "Normal")
            {
                _buyState.StateMachine.Changed.addOnce(onChanged);
                // The Changed listener was added on the line above, before this call, so it
                // catches the change even if it happens during the call.
                _buyState.StateMachine.ChangeState("Normal", useTransition: true);
            }
            else
            {
                onChanged();
            }
        }

        private void onChanged()
        {
            playAnim(_buyState.NormalState, onHideComplete, "Close", "Close");
        }

        private void onHideComplete()
        {
            if (_oldState != null) _oldState.Disable();
            if (_targetState != null) _targetState.Enable();
            // Completes as soon as the states are swapped, with no animation on the target.
            dispatchComplete();
        }

        protected override void reset()
        {
            // Drops the listener if the transition is reset before the inner machine changes.
            if (_buyState != null) _buyState.StateMachine.Changed.remove(onChanged);
            base.reset();
        }

        protected override void destroy()
        {
            if (_buyState != null) _buyState.StateMachine.Changed.remove(onChanged);
            _buyState = null;
            base.destroy();
        }
    }
}
