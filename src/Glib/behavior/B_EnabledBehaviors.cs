/*
 * Keeps a list of other behaviors, each with a wanted enabled flag, and applies the flags under
 * this behavior's _uid string. On start every listed behavior gets setEnabled with its flag, and
 * on stop removeEnabled withdraws it. Adding a behavior during a run applies its flag at once.
 */
using System.Collections.Generic;
using Glib.utils;
using org.osflash.signals;

namespace Glib.behavior
{
	public class B_EnabledBehaviors : B_Composite
	{
		private List<Behavior> _enabledBehaviors;
		private Dictionary<Behavior, bool> _flags = new Dictionary<Behavior, bool>();

		public B_EnabledBehaviors(List<Behavior> behaviors):base(behaviors)
		{
		}

		public B_EnabledBehaviors():this((List<Behavior>)null)
		{
		}
		
		//- _destroy ------------------------------------------//
		protected override void _destroy()
		{
			_enabledBehaviors=null;
			_flags=null;

			base._destroy();
		}

		//- addEnabledBehavior --------------------------------//
		public virtual void addEnabledBehavior(Behavior behavior)
		{
			// The dictionary holds one flag per behavior, so the latest add call decides what the
			// next start applies.
			_flags[behavior] = true;

			if(_enabledBehaviors == null) 
                _enabledBehaviors= new List<Behavior>();
			_enabledBehaviors.Add(behavior);

			if(_inProccess)
			{
				behavior.setEnabled(true, _uid.ToString());
			}
		}

		//- addDisableBehavior --------------------------------//
		public virtual void addDisableBehavior(Behavior behavior)
		{
			_flags[behavior] = false;

            if (_enabledBehaviors == null) 
                _enabledBehaviors = new List<Behavior>();
            _enabledBehaviors.Add(behavior);

			if(_inProccess)
			{
				behavior.setEnabled(false, _uid.ToString());
			}
		}

		//- removeEnabledBehavior -----------------------------//
		public virtual void removeEnabledBehavior(Behavior behavior)
		{
			if(behavior!=null)
			{
				_flags.Remove(behavior);
				// removeEnabled is called here whether or not this behavior is running.
				behavior.removeEnabled(_uid.ToString());
				if(_enabledBehaviors!=null)
					_enabledBehaviors.Remove(behavior);
			}
		}

		//- isBehaviorNeedEnabled -----------------------------//
		public virtual bool isBehaviorNeedEnabled(Behavior behavior)
		{
			// A behavior that was never added, or has since been removed, defaults to enabled; for
			// example, an unknown behavior returns true.
			if(!_flags.ContainsKey(behavior))
				return true;

			return _flags.Get (behavior);
		}

		//- _start -------------------------------------------//
		protected override void _start()
		{
			base._start();

            if(_enabledBehaviors!=null)
			{
            	for(var i=0;i<_enabledBehaviors.Count;i++)
				{
				    var b=_enabledBehaviors[i];
				    b.setEnabled(isBehaviorNeedEnabled(b), _uid.ToString());
                }
            }
		}

		//- _end ----------------------------------------------//
		protected override void _stop()
		{
			// Withdraws each setting under the same _uid key used in _start, before the base stop
			// step runs.
			if(_enabledBehaviors!=null)
			{
				for(var i=0; i<_enabledBehaviors.Count; i++)
				{
				    var b=_enabledBehaviors[i];
				    b.removeEnabled(_uid.ToString());
			    }
			}

			base._stop();
		}
	}
}
