// Stands in for UnityEngine.Events.UnityEventBase: the listener list shared by every UnityEvent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	[Serializable]
	public abstract class UnityEventBase
	{
		// Listeners added at run time are not copied with the event: a copy of the event (Instantiate) starts with none.
		[NonSerialized] List<Delegate> _calls;
		[NonSerialized] UnityEventBase _owner;

		List<Delegate> List()
		{
			if (_owner != this) { _calls = new List<Delegate>(); _owner = this; }
			return _calls;
		}

		protected void AddCall(Delegate call) { if (call != null) List().Add(call); }
		protected void RemoveCall(Delegate call) => List().Remove(call);
		// A copy, so a listener may add or remove listeners while the event runs.
		protected Delegate[] Calls() => List().ToArray();

		public void RemoveAllListeners() => List().Clear();
	}
}
