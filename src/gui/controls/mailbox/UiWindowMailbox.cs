/*
 * Mailbox window root. Init creates the UiMailboxStates child, hands it the injected observer,
 * binds it to View.States and adds it as a child. Each enable sets the title and chooses the
 * starting state from the message count. Writing CurrentState is what the child state host reacts
 * to.
 */
using Brirerix.controller.mailbox;
using Brirerix.gui.comp.mailbox;
using Brirerix.gui.core;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Mivotix.Di;

namespace Brirerix.gui.controls.mailbox
{
	public class UiWindowMailbox : UiRootMediator<int, CompWindowMailbox>
	{
		[Inject] public MailboxProxy MailboxProxy;
		[Inject] public MailboxWindowObserver MailboxWindowObserver;

		private UiMailboxStates _states;

		public UiWindowMailbox(){}

		static readonly TextData _titleText = new TextData {TextLink = "WindowMailbox.Title"};

		/// <summary>
		/// These state keys are shared with UiMailboxStates, which registers its sub-states under
		/// them.
		/// </summary>
		public static class States
		{
			public const string NONE = "none";
			public const string MESSAGES_LIST = "messages_list";
			public const string MESSAGE_VIEW = "message_view";
		}

		#region [ControlGenerator]

		protected override void init()
		{
			base.init();

			_states = injector.InstantiateUnmapped<UiMailboxStates>();
			// This must be assigned before InitializeTyped, because the child's init throws when
			// the observer is missing.
			_states.MailboxWindowObserver = MailboxWindowObserver;
			_states.InitializeTyped(view: View.States, parent: null);
			AddChild(_states);
		}

		protected override void enable()
		{
			base.enable();
			View.Title.Data = _titleText;

			// For example, 0 messages selects "none" and 3 messages selects "messages_list";
			// MESSAGE_VIEW is never chosen here.
			MailboxWindowObserver.CurrentState = MailboxProxy.MessagesCount == 0
				? States.NONE
				: States.MESSAGES_LIST;
		}

		protected override void disable()
		{
			base.disable();
		}

		#endregion
	}
}
