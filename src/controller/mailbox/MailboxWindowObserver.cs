/*
 * Tracks the mailbox window's current state string and selected message id, and raises a typed
 * signal when either actually changes. Setting a value equal to the current one does nothing. The
 * signals are created lazily, so a change made before anyone reads a signal property is stored but
 * not dispatched.
 */
using org.osflash.signals;

namespace Brirerix.controller.mailbox
{
	public class MailboxWindowObserver
	{
		private Signal<string> _stateChangeSignal;
		private Signal<int> _currentMessageIdChangeSignal;
		private string _currentState = "none";
		private int _currentMessageId = -1;

		public string CurrentState
		{
			get
			{
				return _currentState;
			}
			set
			{
				if (_currentState == value)
					return;

				_currentState = value;
				if (_stateChangeSignal != null) _stateChangeSignal.dispatch(_currentState);
			}
		}

		public int CurrentMessageId
		{
			get
			{
				return _currentMessageId;
			}
			set
			{
				if (_currentMessageId == value)
					return;

				_currentMessageId = value;
				if (_currentMessageIdChangeSignal != null) _currentMessageIdChangeSignal.dispatch(_currentMessageId);
			}
		}

		public Signal<string> StateChangeSignal
		{
			get { return _stateChangeSignal ?? (_stateChangeSignal = new Signal<string>()); }
		}

		public Signal<int> CurrentMessageIdChangeSignal
		{
			get { return _currentMessageIdChangeSignal ?? (_currentMessageIdChangeSignal = new Signal<int>()); }
		}
	}
}
