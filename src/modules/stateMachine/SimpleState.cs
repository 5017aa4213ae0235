using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.modules.stateMachine
{
	/// <summary>
	/// One state of an IntStateMachine with named transitions to other states.
	/// </summary>
	public class SimpleState
	{
		[Inject]
		public IInjector injector;

		public int state = -1;

		protected IntStateMachine _state_machine;
		private Dictionary<string, SimpleStateTransition> _transitions = new Dictionary<string, SimpleStateTransition>();
		private SimpleStateTransition _transition;

		public virtual void init(IntStateMachine _state_machine)
		{
			this._state_machine = _state_machine;
		}

		public virtual void beforeStart() {}

		public virtual void afterStart() {}

		public virtual void restart() {}

		/// <summary>
		/// Ends a running transition, so its late reply cannot change the state again.
		/// </summary>
		public virtual void stop()
		{
			if (_transition != null)
				_transition.stop();
			_transition = null;
		}

		public virtual void destroy()
		{
			stop();
			foreach (SimpleStateTransition transition in _transitions.Values)
				transition.destroy();
			_transitions.Clear();
		}

		protected void addTransition(string key, SimpleStateTransition transition)
		{
			if (injector != null)
				injector.InjectInto(transition);
			_transitions[key] = transition;
		}

		protected void startTransition(string key)
		{
			SimpleStateTransition transition;
			if (!_transitions.TryGetValue(key, out transition))
				return;
			if (_transition != null)
				_transition.stop();
			_transition = transition;
			transition.current_state = this;
			transition.start();
		}

		/// <summary>
		/// Starting the current id restarts this state.
		/// </summary>
		protected internal void startState(int id)
		{
			_state_machine.startState(id);
		}

		protected void restartState()
		{
			_state_machine.startState(state);
		}
	}
}
