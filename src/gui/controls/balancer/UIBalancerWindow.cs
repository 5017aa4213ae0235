/*
 * Mediator for the balancer window that shows one of three child views (orders, award or boxes)
 * and moves between them with a state machine. The choice comes from the window's main-state data
 * first and the user balancer's state second. dataChanged stores the main state and calls
 * updateState. updateState drops both signal handlers, pushes balancer data into the chosen child,
 * changes state and then subscribes only to the signal that can move the window on from that
 * state. The signal handlers call updateState again with transitions turned on, so data-driven
 * refreshes snap into place and live changes animate.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.balancer;
using Brirerix.gui.controls.box.boxes;
using Brirerix.gui.utils;
using Brirerix.model.balancer;
using Brirerix.model.provider;
using Mivotix.Di;

namespace Brirerix.gui.controls.balancer
{
    /// <summary>
    /// String keys used as state-machine state names. UNDEFINED can be returned by getUIState, but
    /// it is never registered as a state, and updateState never passes it to ChangeState.
    /// </summary>
    public class UIBalancerWindowStates
    {
        public const string ORDERS = "ORDERS";
        public const string AWARD = "AWARD";
        public const string BOXES = "BOXES";
        public const string UNDEFINED = "UNDEFINED";
    }

    public class UIBalancerWindow : UiRootMediator<UIBalancerWindowMainState, CompBalancerWindow>
    {
        [Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;
        [Inject]
        public BalancerProvider BalancerProvider;
        [Inject]
        public BalancerSignals BalancerSignals;

        StateMachine _stateMachine;

        UIBalancerOrders _ordersState;
        UIBalancerAward _awardState;
        UIBalancerBoxes _boxesState;

        /// <summary>
        /// Main state taken from Data or set to Boxes by onGetAward. A Boxes value here takes
        /// priority over the balancer's own state in getUIState.
        /// </summary>
        UIBalancerWindowMainState _mainState;

        protected override void init()
        {
            base.init();

            // Child views are built from prototypes held by the view and are registered as states
            // only after the transitions are added.
            _ordersState = UIBuilder.BuildProto<UIBalancerOrders>(View.StateOrders);
            _awardState = UIBuilder.BuildProto<UIBalancerAward>(View.StateAward);
            _boxesState = UIBuilder.BuildProto<UIBalancerBoxes>(View.StateBoxes);

            // No animated transition here, unlike the child state machines.
            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, defaultAnimTransition: false);

            // Custom animator-driven transitions are registered only for ORDERS to AWARD and AWARD
            // to BOXES. No transition is added here for any other pair of states.
            StateTransitionUIAnim t = null;

            t = injector.InstantiateUnmapped<StateTransitionUIAnim>();
            t.AnimHideName = "StateOut";
            t.TriggerHideName = "StateOut";
            t.AnimShowName = "StateIn";
            t.TriggerShowName = "StateIn";
            _stateMachine.AddTransition(UIBalancerWindowStates.ORDERS, UIBalancerWindowStates.AWARD, t);

            // A new instance is created instead of changing t, which was already handed to
            // AddTransition for the first pair.
            t = injector.InstantiateUnmapped<StateTransitionUIAnim>();
            t.AnimHideName = "StateOut";
            t.TriggerHideName = "StateOut";
            t.AnimShowName = "Open";
            t.TriggerShowName = "Open";

            _stateMachine.AddTransition(UIBalancerWindowStates.AWARD, UIBalancerWindowStates.BOXES, t);

            UIBehaviorBuilder.AddUIState(_stateMachine, UIBalancerWindowStates.ORDERS, _ordersState, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, UIBalancerWindowStates.AWARD, _awardState, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, UIBalancerWindowStates.BOXES, _boxesState, this);
        }

        protected override void disable()
        {
            // Removes both signal handlers first, so they cannot call updateState while the window
            // is disabled.
            unsubscribe();
            base.disable();
        }

        public override void dataChanged()
        {
            base.dataChanged();
            _mainState = Data;
            updateState();
        }

        /// <summary>
        /// Checks in priority order: a Boxes main state wins, then InAward, then InOrder. A null
        /// balancer or any other balancer state yields UNDEFINED. For example, a non-Boxes main
        /// state with a balancer in InOrder gives ORDERS.
        /// </summary>
        string getUIState()
        {
            if (_mainState == UIBalancerWindowMainState.Boxes)
            {
                return UIBalancerWindowStates.BOXES;
            }
            
            var userBalancer = BalancerProvider.GetUserBalancer();

            if (userBalancer != null && userBalancer.State == BalancerStates.InAward)
            {
                return UIBalancerWindowStates.AWARD;
            }

            if (userBalancer != null && userBalancer.State == BalancerStates.InOrder)
            {
                return UIBalancerWindowStates.ORDERS;
            }


            return UIBalancerWindowStates.UNDEFINED;
        }

        
        public StateMachine StateMachine { get { return  _stateMachine;}}

        /// <summary>
        /// Calling unsubscribe first avoids duplicate handlers across repeated calls. AWARD listens
        /// to GetAward, ORDERS and UNDEFINED listen to StateChanged, and BOXES listens to neither.
        /// </summary>
        void updateState(bool transition = false)
        {
            unsubscribe();

            var state = getUIState();
            switch (state)
            {
                case UIBalancerWindowStates.BOXES:
                    // Writes Boxes back as the root's data, so it matches the _mainState that
                    // onGetAward may have just set.
                    Root.Data = UIBalancerWindowMainState.Boxes;
                    _stateMachine.ChangeState(state, transition);
                    break;
                case UIBalancerWindowStates.AWARD:
                    // The child's data is set before ChangeState, so the state being shown already
                    // holds the current balancer.
                    _awardState.Data = BalancerProvider.GetUserBalancer();
                    _stateMachine.ChangeState(state, transition);
                    BalancerSignals.GetAward.add(onGetAward);
                    break;
                case UIBalancerWindowStates.ORDERS:
                    _ordersState.Data = BalancerProvider.GetUserBalancer();
                    _stateMachine.ChangeState(state, transition);
                    BalancerSignals.StateChanged.add(onStateChanged);
                    break;
                // For UNDEFINED the state machine is left as it is, and a later StateChanged
                // signal re-evaluates the state.
                default:
                    BalancerSignals.StateChanged.add(onStateChanged);
                    break;
            }
        }

        void unsubscribe()
        {
            BalancerSignals.StateChanged.remove(onStateChanged);
            BalancerSignals.GetAward.remove(onGetAward);
        }

        /// <summary>
        /// The window moves to the boxes view only when the balancer has no final awards or all of
        /// them are collected. Otherwise the award view gets the balancer again so it can show the
        /// updated award list. A null balancer does nothing.
        /// </summary>
        void onGetAward(int gid, int awardIndex)
        {
            var balancer = BalancerProvider.GetUserBalancer();
            if (balancer != null)
            {
                if (!balancer.HasFinalAwards || balancer.AllFinalAwardsCollected)
                {
                    _mainState = UIBalancerWindowMainState.Boxes;
                    updateState(transition: true);
                }
                else _awardState.Data = balancer;
            }
        }

        /// <summary>
        /// Any balancer state change re-runs the full state selection with an animated transition.
        /// </summary>
        void onStateChanged(int gid)
        {
            updateState(transition: true);
        }
    }
}
