/*
 * Shows details for a selected balancer slot in one of two sub-views: Full for a LOADED slot and
 * Order for a slot in WAIT_LOAD. dataChanged picks the sub-view from the slot state. When Order is
 * already the target state, new data goes through a self transition instead of a state change.
 * Slots in any other state leave the view unchanged, and null data throws.
 */
using System;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.balancer;
using Brirerix.gui.core.transitions;
using Brirerix.gui.utils;
using Brirerix.model.balancer;
using Mivotix.Di;


namespace Brirerix.gui.controls.balancer
{
    public class UiBalancerSelectedInfo : UiMediatorComposite<BalancerSlotViewModel, CompBalancerSelectedInfo>
    {
        [Inject] 
        public UIBehaviorBuilder UIBehaviorBuilder;

        UiBalancerSelectedInfoOrder _order;
        UiBalancerSelectedInfoFull _full;

        StateMachine _stateMachine;
        UISelfStateTransition _selfTransition;

        /// <summary>
        /// Names of the two states registered in init.
        /// </summary>
        private static class States
        {
            public static string Order = "Order";
            public static string Full = "Full";
        }

        protected override void init()
        {
            base.init();

            _order = injector.InstantiateUnmapped<UiBalancerSelectedInfoOrder>();
            _order.Initialize(View.StateOrder);

            _full = injector.InstantiateUnmapped<UiBalancerSelectedInfoFull>();
            _full.Initialize(View.StateReady);

            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, defaultAnimTransition: true);
            // Used to swap the Order view's data with an animation while the machine stays in the
            // Order state.
            _selfTransition = new UISelfStateTransition();
            _selfTransition.Init(injector, this);

            UIBehaviorBuilder.AddUIState(_stateMachine, States.Order, _order, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.Full, _full, this);
        }

        protected override void disable()
        {
            // Cleared here and at the top of dataChanged, so each data change starts with no self
            // transition in progress.
            _selfTransition.Reset();
            base.disable();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            _selfTransition.Reset();

            if (Data != null)
            {
                // LOADED always switches to Full with a transition and refreshes its data first,
                // even when Full is already shown.
                if (Data.BalancerSlot.State == BalancerSlotStates.LOADED)
                {
                    _full.Data = Data;
                    _stateMachine.ChangeState(States.Full, true);
                }
                else if (Data.BalancerSlot.State == BalancerSlotStates.WAIT_LOAD)
                {
                    // When Order is already the target, the new data goes to the self transition
                    // instead of straight into _order. Otherwise the data is set before switching,
                    // so Order appears filled.
                    if (_stateMachine.TargetState == States.Order)
                    {
                        _selfTransition.Start(_order, Data);
                    }
                    else
                    {
                        _order.Data = Data;
                        _stateMachine.ChangeState(States.Order, true);
                    }
                    
                }
            }
            else
            {
                throw new Exception("UIBalancerSelectedInfo:: Data null is not supported");
            }
        }
    }
}
