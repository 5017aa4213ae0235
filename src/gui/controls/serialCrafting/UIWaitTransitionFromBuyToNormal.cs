/*
 * Moves a slot from Buy to Normal. It first keeps the target hidden and makes sure the buy
 * mediator's inner machine is in its "Normal" state, waiting for that change if needed. It then
 * plays "Close" on the buy mediator's normal view, swaps the old and target states, and plays
 * "CellAwaitOpen" on the normal mediator before completing. Reset and destroy drop a pending
 * Changed listener.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.serialCrafting;

namespace Brirerix.gui.controls.serialCrafting
{
    internal class UIWaitTransitionFromBuyToNormal : StateTransitionUI
    {
        private UISerialCraftWaitNormal _normalState;
        private UISerialCraftWaitBuy _buyState;

        public UIWaitTransitionFromBuyToNormal(UISerialCraftWaitNormal normalState, UISerialCraftWaitBuy buyState)
        {
            _normalState = normalState;
            _buyState = buyState;
        }

        protected override void start()
        {
            // The target is deactivated first so it stays hidden until the buy view has closed.
            if (targetState != null) targetState.Mediator.ChangeActive(false, "native");
            // ожидаем закрытия BuyState и переключимся на нормальный стэйт
            if (_buyState.StateMachine.ViewedState != "Normal")
            {
                // The listener is registered before ChangeState, so a Changed raised during that
                // call still reaches it.
                _buyState.StateMachine.Changed.addOnce(onChanged);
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
            // The old and target states are swapped only after the close animation ends.
            if (_oldState != null) _oldState.Disable();
            if (_targetState != null) _targetState.Enable();
            playAnim(_normalState, onShowComplete, "CellAwaitOpen", "CellAwaitOpen");
        }
        
        private void onShowComplete()
        {
            dispatchComplete();
        }

        protected override void reset()
        {
            // If the transition is interrupted while waiting, the one-shot listener would
            // otherwise fire later.
            if (_buyState != null) _buyState.StateMachine.Changed.remove(onChanged);
            base.reset();
        }

        protected override void destroy()
        {
            if (_buyState != null) _buyState.StateMachine.Changed.remove(onChanged);
            _buyState = null;
            _normalState = null;
            base.destroy();
        }
    }
}
