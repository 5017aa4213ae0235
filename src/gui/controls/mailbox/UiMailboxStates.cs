/*
 * Hosts the three mailbox sub-states (none, message list and single message) in a state machine
 * driven by a MailboxWindowObserver. The observer must be assigned before init. Init creates each
 * state mediator with its prefab and registers it under a UiWindowMailbox.States key. Enable
 * subscribes to the observer's state and message-id signals, then syncs at once without a
 * transition; later changes reported by the observer use a transition. The current message id is
 * pushed into the message view before each state switch.
 */
using System;
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.controller.mailbox;
using Brirerix.gui.comp.mailbox;
using Brirerix.gui.utils;
using Mivotix.Di;
using Object = System.Object;

namespace Brirerix.gui.controls.mailbox
{
    public class UiMailboxStates : UiMediatorComposite<int, CompMailboxStates>
    {
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;
        /// <summary>
        /// Not injected: the owner assigns it before init (UiWindowMailbox does this), otherwise
        /// init throws.
        /// </summary>
        public MailboxWindowObserver MailboxWindowObserver;

        private UiMailboxStateNone _stateNone;
        private UiMailboxStateMessagesList _stateMessagesList;
        private UiMailboxStateMessageView _stateMessageView;

        private StateMachine _stateMachine;

        public UiMailboxStates(){}

        protected override void init()
        {
            base.init();
            if (MailboxWindowObserver == null)
                throw new Exception("MailboxWindowObserver is not set");

            // инициализация общих стейтов
            _stateNone = injector.InstantiateUnmapped<UiMailboxStateNone>();
            _stateNone.Prototype = View.PrefabStateNone;

            _stateMessagesList = injector.InstantiateUnmapped<UiMailboxStateMessagesList>();
            _stateMessagesList.Prototype = View.PrefabStateMessagesList;

            _stateMessageView = injector.InstantiateUnmapped<UiMailboxStateMessageView>();
            _stateMessageView.Prototype = View.PrefabStateMessageView;

            // The machine is built with this mediator as owner, and its target state is reset
            // whenever it is disabled.
            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this, true);
            _stateMachine.ResetTargetStateOnDisable = true;

            // These keys are the same strings UiWindowMailbox writes to the observer's
            // CurrentState, which ValidateState passes to ChangeState.
            UIBehaviorBuilder.AddUIState(_stateMachine, UiWindowMailbox.States.NONE, _stateNone, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, UiWindowMailbox.States.MESSAGES_LIST, _stateMessagesList, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, UiWindowMailbox.States.MESSAGE_VIEW, _stateMessageView, this);

        }


        protected override void enable()
        {
            base.enable();

            MailboxWindowObserver.StateChangeSignal.add(OnObserverStateChange);
            MailboxWindowObserver.CurrentMessageIdChangeSignal.add(OnCurrentMessageIdChange);

            // false means the first sync after enable switches state without a transition, whereas
            // observer-driven changes pass true.
            ValidateState(false);
        }



        /// <summary>
        /// A new message id only refreshes the message view's data; the current state is left as
        /// is.
        /// </summary>
        private void OnCurrentMessageIdChange(int messageId)
        {
            UpdateMessageView();
        }

        /// <summary>
        /// The state argument is ignored; ValidateState reads CurrentState from the observer
        /// directly.
        /// </summary>
        private void OnObserverStateChange(String state)
        {
            ValidateState(true);
        }

        protected override void disable()
        {
            MailboxWindowObserver.StateChangeSignal.remove(OnObserverStateChange);
            MailboxWindowObserver.CurrentMessageIdChangeSignal.remove(OnCurrentMessageIdChange);

            base.disable();
        }

        private void ValidateState(bool useTransition)
        {
            // The data is updated before ChangeState so the message view already holds the current
            // id when it becomes active.
            UpdateMessageView();
            _stateMachine.ChangeState(MailboxWindowObserver.CurrentState, useTransition);
        }

        private void UpdateMessageView()
        {
            // The id is pushed only in MESSAGE_VIEW; in other states the message view keeps
            // whatever id it held last.
            if (MailboxWindowObserver.CurrentState == UiWindowMailbox.States.MESSAGE_VIEW)
                _stateMessageView.Data = MailboxWindowObserver.CurrentMessageId;
        }
    }
}
