// Stands in for UnityEngine.Events.UnityEventBase: the listener list shared by every UnityEvent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized] readonly List<Delegate> _calls = new List<Delegate>();

		protected void AddCall(Delegate call) { if (call != null) _calls.Add(call); }
		protected void RemoveCall(Delegate call) => _calls.Remove(call);
		// A copy, so a listener may add or remove listeners while the event runs.
		protected Delegate[] Calls() => _calls.ToArray();

		public void RemoveAllListeners() => _calls.Clear();
	}
}
