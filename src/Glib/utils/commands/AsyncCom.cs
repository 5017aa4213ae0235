/*
 * Base for commands that finish later: Execute moves Reseted to Executed and calls the subclass
 * execute, which ends by calling complete or fail. Only the first outcome counts, since both
 * return unless the state is Executed, and OnComplete listeners receive the command in either
 * case, so they check IsFailed.
 */
using System;
using org.osflash.signals;

namespace Brirerix.Glib.utils.commands
{
	public abstract class AsyncCom: IAsyncCom, ICom
	{
		private enum States
		{
			Reseted,
			Executed,
			Completed,
			Failed
		}
		
		private Signal<IAsyncCom> _onComplete;
		private string _failMessage;
		private States _state;
		
		/// <summary>
		/// A new instance already counts as Reseted, so its first Reset skips the subclass reset.
		/// Resetting drops every listener.
		/// </summary>
		public void Reset()
		{
			if (_state == States.Reseted) return;
			
			_state = States.Reseted;
			_onComplete?.removeAll();
			_failMessage = null;
			reset();
		}
		
		public Signal<IAsyncCom> OnComplete
		{
			get
			{
				// Created on first access, so complete and fail dispatch nothing if OnComplete was
				// never read.
				if (_onComplete == null) _onComplete = new Signal<IAsyncCom>();
				return _onComplete;
			}
		}
		
		public bool IsDone()
		{
			return _state == States.Completed;
		}
		
		public bool InProcess()
		{
			return _state == States.Executed;
		}
		
		public bool IsFailed()
		{
			return _state == States.Failed;
		}
		
		public string FailMessage => _failMessage;
		
		public void Execute()
		{
			if (_state != States.Reseted) throw new Exception($"{_state}!=States.Reseted");
			
			_state = States.Executed;
			execute();
		}

		protected abstract void execute();
		protected abstract void reset();
		
		protected void complete()
		{
			if (_state != States.Executed) return;
			
			_state = States.Completed;
			_onComplete?.dispatch(this);
		}

		protected void fail(string failMessage)
		{
			if (_state != States.Executed) return;
			
			_failMessage = failMessage;
			_state = States.Failed;
			_onComplete?.dispatch(this);
		}
	}
}
