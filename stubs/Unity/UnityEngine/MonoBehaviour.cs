// Stands in for the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null) throw new NullReferenceException("routine is null");
			if (!_go || !_go.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			var c = new Coroutine(this, routine);
			coroutines.Add(c);
			c.Step();
			return c;
		}
		public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = Messages.Find(GetType(), methodName, value == null ? 0 : 1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return StartCoroutine((IEnumerator)m.Invoke(this, value == null ? null : new[] { value }));
		}
		public void StopCoroutine(Coroutine routine) { routine?.Stop(); }
		public void StopCoroutine(IEnumerator routine) { foreach (Coroutine c in coroutines.ToArray()) if (c.Root == routine) c.Stop(); }
		public void StopCoroutine(string methodName) { foreach (Coroutine c in coroutines.ToArray()) if (c.MethodName == methodName) c.Stop(); }
		public void StopAllCoroutines() { foreach (Coroutine c in coroutines.ToArray()) c.Stop(); }

		internal override void RefreshState()
		{
			base.RefreshState();
			if (!destroyed && _go != null && !_go.activeInHierarchy) StopAllCoroutines();
		}
		internal override void OnRemoved()
		{
			base.OnRemoved();
			StopAllCoroutines();
		}
	}

	// Finds and calls the engine's messages on scripts by name, whatever their access.
	internal static class Messages
	{
		static readonly Dictionary<(Type, string, int), MethodInfo> cache = new Dictionary<(Type, string, int), MethodInfo>();

		internal static MethodInfo Find(Type type, string name, int args)
		{
			if (cache.TryGetValue((type, name, args), out MethodInfo found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && found == null; t = t.BaseType)
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args && !m.ContainsGenericParameters) { found = m; break; }
			return cache[(type, name, args)] = found;
		}

		internal static object Send(Object b, string name, object arg = null, bool withArg = false)
		{
			if (!(b is MonoBehaviour || b is ScriptableObject)) return null;
			MethodInfo m = Find(b.GetType(), name, withArg ? 1 : 0);
			if (m == null) return null;
			try { return m.Invoke(b, withArg ? new[] { arg } : null); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, b); return null; }
		}
	}
}
