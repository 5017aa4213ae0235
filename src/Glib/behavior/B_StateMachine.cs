/*
 * Maps state keys to behaviors and plays only the behavior registered for the current
 * machineState. setMachineState stops the old key's behavior, swaps the key, starts the new one
 * and fires STATE_CHANGED. _start first calls _validateState, where a subclass can choose the key,
 * and then starts the current key's behavior. Stopping the machine stops that behavior, and
 * destroying it destroys every registered one.
 */
using System;
using System.Collections.Generic;
using Glib.utils;
using org.osflash.signals;

namespace Glib.behavior
{
	public class B_StateMachine : Behavior
	{
		
		//- _machineState -------------------------------------//
		protected object _machineState;
		
	    //- STATE_CHANGED -------------------------------------//
	    private Signal _STATE_CHANGED;
	    public virtual Signal STATE_CHANGED
	    {
		    get {
			    if(_STATE_CHANGED == null)
				    _STATE_CHANGED = new Signal();
			    return _STATE_CHANGED;
		    }
	    }
	    
		//- _states -------------------------------------------//
		Dictionary<object, Behavior> _states = new Dictionary<object, Behavior>();
		
		
		public B_StateMachine()
		{
		}
		
		//- machineState --------------------------------------//
		public virtual object machineState
		{
			get {return _machineState;}
		}
		
		//- _init ---------------------------------------------//
		protected override void _init()
		{
			base._init();

			// States added before init are injected and initialized with the machine.
			foreach(var b in _states.Values)
			{
				injector.InjectInto(b);
				if(b.state=="created")
					b.init();
			}
		}
		
		//- _start --------------------------------------------//
		protected override void _start()
		{
			base._start();
			_validateState();
			_startState();
		}
		
		//- _validateState ------------------------------------//
		protected virtual void _validateState()
		{
		}
		
		//- _end ----------------------------------------------//
		protected override void _stop()
		{
			_stopState();
			base._stop();
		}
		
		//- _startState ---------------------------------------//
		private void _startState()
		{
			// Starts nothing while _inProccess is false, when no key is set, or when the key has
			// no behavior.
			if(_inProccess && _machineState!=null)
			{
				var s=_states.Get(_machineState);
				if(s!=null)
					s.play();
			}
		}
		private void _stopState()
		{
		    if(_machineState!=null)
		    {
			    var s=_states.Get(_machineState);
			    if(s!=null)
				    s.stop();
		    }
		}

		//- addState ------------------------------------------//
		public virtual void addState(object machineState, Behavior behavior)
		{
		    if(machineState == null)
		    {
			    throw new ArgumentException("machineState==null");
		    }
			if(behavior == null)
			{
				throw new ArgumentException("behavior==null");
			}

			if(state=="destroyed")
			{
				throw new Exception("B_StateMachine is destroyed!");
			}
			
			// Replacing a state's behaviour destroys the previous one.
			var old=_states.Get(machineState);
			if(old!=null && old!=behavior)
				old.destroy();
			_states[machineState] = behavior;
			
			// After init, a newly added state behaviour is injected and, unless already initialized,
			// initialized right away.
			if(state!="created")
			{
				injector.InjectInto(behavior);
				if(behavior.state=="created")
					behavior.init();
			}
			
			// Registering under the current key starts the new behavior at once, subject to the
			// checks in _startState.
			if(object.Equals(machineState, _machineState))
			{
				_startState();
			}
		}

		//- removeState ---------------------------------------//
		public virtual void removeState(object machineState)
		{
		    if(machineState == null)
		    {
			    throw new ArgumentException("machineState==null");
		    }

			if(state=="destroyed")
			{
				throw new Exception("B_StateMachine is destroyed!");
			}

		    var b=_states.Get(machineState);

		    if(b!=null)
		    {
			    b.destroy();
		    }

		    _states.Remove(machineState);

		    // Removing the current key clears machineState, which also fires STATE_CHANGED.
		    if(machineState==_machineState)
		    {
			    setMachineState(null);
		    }
		}

		//- setMachineState -----------------------------------//
		public virtual void setMachineState(object value)
		{
			// Compares object references, so setting the same key object again does nothing and
			// fires nothing. The old behavior is stopped before the field changes because
			// _stopState looks it up by _machineState.
			if(_machineState != value)
			{
				_stopState();
				_machineState = value;
				_startState();

				if(_STATE_CHANGED!=null)
					_STATE_CHANGED.dispatch();
			}
		}

		//- _destroy ------------------------------------------//
		protected override void _destroy()
		{
		    // Destroys every registered state behavior, then drops STATE_CHANGED listeners before
		    // the base destroy.
		    if(_states!=null)
		    {
				foreach(var b in _states.Values)
				{
					b.destroy();
				}

		        _states=null;
		    }

			if(_STATE_CHANGED != null)
				_STATE_CHANGED.removeAll();
			_STATE_CHANGED=null;
			
			base._destroy();
		}
	}
}
