namespace Brirerix.modules.stateMachine
{
	/// <summary>
	/// Work between two states; it ends by changing the machine to the next state.
	/// </summary>
	public class SimpleStateTransition
	{
		public SimpleState current_state;

		private bool _active;

		public virtual void start()
		{
			_active = true;
		}

		public virtual void stop()
		{
			_active = false;
		}

		public virtual void destroy()
		{
			stop();
			current_state = null;
		}

		/// <summary>
		/// Ignored once the transition was stopped; changing to the current id restarts it.
		/// </summary>
		protected void changeState(int id)
		{
			if (!_active || current_state == null)
				return;
			SimpleState state = current_state;
			_active = false;
			state.startState(id);
		}
	}
}
