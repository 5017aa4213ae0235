// Stands in for UnityEngine.Events.UnityEvent with 0 to 2 arguments: Invoke runs the listeners in the order they were added.
using System;

namespace UnityEngine.Events
{
	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		/// <summary>
		/// Unity's zero-argument UnityEvent also has RemoveListener; this stub offers only
		/// AddListener and Invoke.
		/// </summary>
		public void AddListener(UnityAction call) => AddCall(call);
		public void Invoke() { foreach (UnityAction c in Calls()) c(); }
	}

	[Serializable]
	public class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) => AddCall(call);
		public void RemoveListener(UnityAction<T0> call) => RemoveCall(call);
		public void Invoke(T0 arg0) { foreach (UnityAction<T0> c in Calls()) c(arg0); }
	}

	[Serializable]
	public class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) => AddCall(call);
		public void RemoveListener(UnityAction<T0, T1> call) => RemoveCall(call);
		public void Invoke(T0 arg0, T1 arg1) { foreach (UnityAction<T0, T1> c in Calls()) c(arg0, arg1); }
	}
}
