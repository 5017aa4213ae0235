/*
 * Runs the box-opening window as a two-step state machine: a card-receive state, then a statistics
 * state, both given the same window data. dataChanged enters whichever step _currentState names.
 * When the receive state completes, the window moves to statistics, and when the statistics state
 * completes, the window closes. disable resets the step to card receive and detaches both
 * completion listeners, so the next showing starts over. The close button is hidden in both steps,
 * and BeforeClose drops the awards list.
 */
using System.Collections.Generic;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.box;
using Brirerix.gui.controls.box.collectCards;
using Brirerix.gui.controls.box.statCards;
using Brirerix.gui.utils;
using Brirerix.items;
using Di = Mivotix.Di;

namespace Brirerix.gui.controls.box
{
    public class UiBoxOpenWindow: UiRootMediator<UIBoxOpenWindowData, CompWindowCollectCards>
    {
        /// <summary>
        /// State names under which the two step mediators are registered with the state machine.
        /// </summary>
        private class States
        {
            public const string STATISTIC = "statistic";

            public const string CARD_RECEIVE = "card_receive";
        }
        
        [Di.Inject]
        public UIBehaviorBuilder UIBehaviorBuilder;
    
        private StateMachine _stateMachine;
        private UiCardReceiveState _uiCardReceiveState;
        private UiCardsStatisticState _uiCardsStatisticState;
        private UIMediator _btnClose;

        /// <summary>
        /// Step to enter on the next dataChanged. Only onReceiveComplete advances it, and disable
        /// resets it.
        /// </summary>
        private string _currentState = States.CARD_RECEIVE;
        
        protected override void init()
        {
            base.init();

            _btnClose = UIBuilder.BuildDefaultMediator(CloseBtn, this);
            
            var container = UIBuilder.BuildContainer(View.StatesContainer, this);
            _stateMachine = UIBehaviorBuilder.BuildStateMachine(container);
            
            _uiCardReceiveState = UIBuilder.BuildProto<UiCardReceiveState>(View.StateCardReceive);
            _uiCardsStatisticState = UIBuilder.BuildProto<UiCardsStatisticState>(View.StateStatistic);
            
            // Both states are registered into the same container, so the machine switches between
            // them there.
            UIBehaviorBuilder.AddUIState(_stateMachine, States.STATISTIC, _uiCardsStatisticState, container);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.CARD_RECEIVE, _uiCardReceiveState, container);
        }

        public override void dataChanged()
        {
            base.dataChanged();

            switch (_currentState)
            {
                case States.STATISTIC:
                    stateStatistic();
                    break;
                
                // Any value other than STATISTIC, including the initial one, starts with card
                // receive.
                default:
                    stateCardReceive();
                    break;
            }
        }
        
        private void stateCardReceive()
        {
            _btnClose.ChangeActive(false);
            
            // addOnce keeps the handler for a single dispatch only. Subscribing before Data is
            // assigned means a completion raised during that assignment is not missed.
            _uiCardReceiveState.StateComplete.addOnce(onReceiveComplete);
            _uiCardReceiveState.Data = Data;
            
            _stateMachine.ChangeState(States.CARD_RECEIVE);
        }

        private void stateStatistic()
        {
            _btnClose.ChangeActive(false);
            
            _uiCardsStatisticState.Data = Data;
            // Finishing the statistics step closes the whole window.
            _uiCardsStatisticState.StateComplete.addOnce(Close);
            
            _stateMachine.ChangeState(States.STATISTIC, true);
        }

        /// <summary>
        /// Appends to the list that both states reach through Data. Data and Data.Awards must be
        /// non-null, so this has to happen before BeforeClose clears the list.
        /// </summary>
        public void AppendAward(List<ItemPoint> items)
        {
            Data.Awards.AddRange(items);
        }

        private void onReceiveComplete()
        {
            // The step is stored before switching, so a later dataChanged stays on statistics
            // instead of restarting card receive.
            _currentState = States.STATISTIC;
            
            stateStatistic();
        }

        protected override void disable()
        {
            // The reset means that reopening the window begins again with card receive.
            _currentState = States.CARD_RECEIVE;
            
            _uiCardReceiveState.StateComplete.remove(onReceiveComplete);
            _uiCardsStatisticState.StateComplete.remove(Close);
            
            base.disable();
        }

        public override void BeforeClose()
        {
            base.BeforeClose();

            // Only the awards list is released; the data object itself stays assigned.
            Data.Awards = null;
        }
    }
}
