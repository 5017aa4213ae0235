using System.Collections.Generic;
using model.brirerix.modules.stateMachine;
using Mivotix.Di;
using org.osflash.signals;

namespace Brirerix.modules.stateMachine
{
	/// <summary>
	/// States keyed by int. The holder keeps the current id; starting the current id again restarts
	/// that state instead of stopping it.
	/// </summary>
	public class IntStateMachine
	{
		[Inject]
		public IInjector injector;

		/// <summary>Fired after a new state has begun; CHANGE_STATE2 carries the old and the new id.</summary>
		public Signal CHANGE_STATE = new Signal();
		public Signal<int, int> CHANGE_STATE2 = new Signal<int, int>();

		private Dictionary<int, SimpleState> _states = new Dictionary<int, SimpleState>();
		private IStateIntHolder _holder;
		private SimpleState _current;
		private int _currentId = -1;

		public virtual SimpleState currentState
		{
			get { return _current; }
		}

		public virtual void registerState(int id, SimpleState state)
		{
			state.state = id;
			_states[id] = state;
		}

		/// <summary>
		/// Injects and initialises every registered state, then starts the holder's state.
		/// </summary>
		public virtual void init(IStateIntHolder holder)
		{
			_holder = holder;
			foreach (SimpleState state in _states.Values)
			{
				if (injector != null)
					injector.InjectInto(state);
				state.init(this);
			}
			startState(holder.state);
		}

		public virtual void startState(int id)
		{
			if (_current != null && _currentId == id)
			{
				_current.restart();
				return;
			}
			SimpleState next;
			if (!_states.TryGetValue(id, out next))
				return;
			int prev = _currentId;
			if (_current != null)
				_current.stop();
			_current = next;
			_currentId = id;
			if (_holder != null)
				_holder.state = id;
			_current.beforeStart();
			CHANGE_STATE.dispatch();
			CHANGE_STATE2.dispatch(prev, id);
			_current.afterStart();
		}

		public virtual void destroy()
		{
			if (_current != null)
				_current.stop();
			_current = null;
			foreach (SimpleState state in _states.Values)
				state.destroy();
			_states.Clear();
			CHANGE_STATE.removeAll();
			CHANGE_STATE2.removeAll();
			_holder = null;
		}
	}
}
