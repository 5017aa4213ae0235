/*
 * Renders one balancer slot as one of three states: DISABLE when there is no data, READY when the
 * slot is complete, and ORDER otherwise. The state machine runs inside a container built from the
 * view. The order-to-ready change uses a BalancerSlotTransition whose view gets its data from the
 * order sub-view at transition time. While enabled, a SlotStateChanged signal for this slot
 * re-validates with animation. For another slot of the same balancer, the signal re-sends data to
 * the order view if this slot is incomplete.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.balancer;
using Brirerix.gui.utils;
using Brirerix.model.balancer;
using Mivotix.Di;
using Brirerix.utils;
using UnityEngine;

namespace Brirerix.gui.controls.balancer
{
    public class UiBalancerSlot : UiMediatorComposite<BalancerSlotViewModel, CompBalancerSlotRenderer>
    {
        [Inject]
        public BalancerSignals BalancerSignals;
        [Inject]
        public UIBuilder UIBuilder;
        [Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;

        UIMediator _ready;
        UiBalancerSlotOrder _order;
        UIMediator _disable;

        StateMachine _stateMachine;

        Coroutine _waitingTransition;

        private static class States
        {
            public const string READY = "READY"; 
            public const string ORDER = "ORDER";
            public const string DISABLE = "DISABLE";
        }

        protected override void init()
        {
            base.init();

            // The container hosts the three sub-views and the state machine, instead of this
            // mediator doing so directly.
            var container = UIBuilder.BuildContainer(View.Container, this);

            _disable = UIBuilder.BuildProto(View.Disable);
            _order = UIBuilder.BuildProto<UiBalancerSlotOrder>(View.Order);
            _ready = UIBuilder.BuildProto(View.Ready);

            _stateMachine = UIBehaviorBuilder.BuildStateMachine(container, defaultAnimTransition: true);

            var orderToFull = injector.InstantiateUnmapped<UiBalancerSlotOrderToFull>();
            orderToFull.Prototype = View.OrderToFull;
            // This transition is created with new, so it needs InjectInto to receive its
            // dependencies. DataFunction supplies _order's current data when the transition runs.
            var balTrans = new BalancerSlotTransition(container, orderToFull);
            injector.InjectInto(balTrans);
            balTrans.DataFunction = getOrderFullData;
            _stateMachine.AddTransition(balTrans);


            UIBehaviorBuilder.AddUIState(_stateMachine, States.READY, _ready, container);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.ORDER, _order, container);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.DISABLE, _disable, container);
        }

        protected override void enable()
        {
            base.enable();
            BalancerSignals.SlotStateChanged.add(onSlotStateChanged);
        }

        protected override void disable()
        {
            BalancerSignals.SlotStateChanged.remove(onSlotStateChanged);
            base.disable();
        }

        private void onSlotStateChanged(int gid, int slotIndex)
        {
            // Signals for other balancers are ignored, and so are all signals while there is no
            // data.
            if (Data != null && gid == Data.BalancerGid)
            {
                if (slotIndex == Data.slotIndex)
                {
                    validateData(transition: true);
                }
                else
                {
                    // Another slot of the same balancer changed. The order view gets the same data
                    // again through AcceptData, and the state is left as it is.
                    if (!Data.BalancerSlot.IsComplete)
                        _order.AcceptData(Data);
                        
                }
            }
        }

        
        private BalancerSlotViewModel getOrderFullData()
        {
            return _order.Data;
        }

        public override void dataChanged()
        {
            base.dataChanged();
            validateData(transition: false);
        }

        /// <summary>
        /// dataChanged passes false, so a newly bound slot snaps to its state, while signals pass
        /// true so real changes animate. In the ORDER case the data is pushed before ChangeState.
        /// </summary>
        private void validateData(bool transition)
        {
            if (Data == null)
            {
                _stateMachine.ChangeState(States.DISABLE, transition);
            }
            else if (Data.BalancerSlot.IsComplete)
            {
                _stateMachine.ChangeState(States.READY, transition);
            }
            else
            {
                _order.AcceptData(Data);
                _stateMachine.ChangeState(States.ORDER, transition);
            }
        }
    }
}
