/*
 * Mail list row that switches between an empty placeholder and a full message. Init builds both
 * child mediators from the view's prefabs and registers them as states of a UI state machine.
 * dataChanged picks the state from the message id.
 */
using Brirerix.controller.behaviors.stateMachine;
using Brirerix.gui.comp.mailbox;
using Brirerix.gui.utils;
using Brirerix.model.mailbox;
using Mivotix.Di;

namespace Brirerix.gui.controls.mailbox
{
    public class UiMailboxMessageRenderer : UiMediatorComposite<MailboxMessageModel, CompMailboxMessage>
    {
        [Inject] public UIBuilder UIBuilder;
        [Inject] public UIBehaviorBuilder UIBehaviorBuilder;
        UIMediator _emptyStateMediator;
        UiMailboxMessageNormal _normalStateMediator;
        StateMachine _stateMachine;

        protected override void init()
        {
            base.init();
            // Both state mediators are built once in init, so switching state reuses them instead
            // of rebuilding.
            _emptyStateMediator = UIBuilder.BuildProto(View.PrefabEmpty);
            _normalStateMediator = UIBuilder.BuildProto<UiMailboxMessageNormal>(View.PrefabNormal);
            _stateMachine = UIBehaviorBuilder.BuildStateMachine(this);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.EMPTY, _emptyStateMediator, this);
            UIBehaviorBuilder.AddUIState(_stateMachine, States.NORMAL, _normalStateMediator, this);
        }


        public override void dataChanged()
        {
            base.dataChanged();
            if (Data == null)
            {
                return;
            }
            
            // An id of -1 marks the padding rows UiMailboxStateMessagesList adds when there are
            // fewer than three messages.
            if (Data.Id != -1)
            {
                // Data is handed over before the state switch, so the normal view already has the
                // message when it becomes active.
                _normalStateMediator.Data = Data;
                _stateMachine.ChangeState(States.NORMAL);
            }
            else
            {
                _stateMachine.ChangeState(States.EMPTY);
            }
        }


        public class States
        {
#region constants
            public const string EMPTY = "empty";
            public const string NORMAL = "normal";
#endregion
        }
    }
}
