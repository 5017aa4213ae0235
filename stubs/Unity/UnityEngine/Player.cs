// Stands in for the Unity engine.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace UnityEngine
{
	// The player loop, in Unity's order: Start, Update, coroutines, LateUpdate, end of frame, then pending destroys.
	internal static class Player
	{
		internal static readonly List<Behaviour> Behaviours = new List<Behaviour>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		internal static readonly List<Object> PendingDestroy = new List<Object>();
		internal static readonly List<AsyncOperation> Watched = new List<AsyncOperation>();
		static readonly List<KeyValuePair<float, Action>> delayed = new List<KeyValuePair<float, Action>>();
		static readonly HashSet<Behaviour> enlisted = new HashSet<Behaviour>();
		internal static readonly Stopwatch Clock = Stopwatch.StartNew();
		// The thread that first touched the engine: the host's.
		internal static readonly System.Threading.Thread MainThread = System.Threading.Thread.CurrentThread;

		internal static void Enlist(Behaviour b) { if (b is MonoBehaviour && enlisted.Add(b)) Behaviours.Add(b); }
		internal static void Delay(float seconds, Action action) => delayed.Add(new KeyValuePair<float, Action>(Time.time + seconds, action));

		/// <summary>
		/// This loop sends no FixedUpdate to any behaviour, whatever fixedDeltaTime is; Unity also
		/// calls FixedUpdate on its fixed time steps.
		/// </summary>
		internal static void Frame(float deltaTime)
		{
			Time.Advance(deltaTime);
			foreach (AsyncOperation op in Watched.ToArray()) Safe(() => _ = op.isDone);
			foreach (KeyValuePair<float, Action> d in delayed.ToArray())
				if (d.Key <= Time.time) { delayed.Remove(d); Safe(d.Value); }
			Behaviours.RemoveAll(b => b.destroyed && enlisted.Remove(b));
			Behaviour[] live = Behaviours.ToArray();
			foreach (Behaviour b in live)
				if (b.onEnabled && !b.started && !b.destroyed)
				{
					b.started = true;
					if (Messages.Send(b, "Start") is System.Collections.IEnumerator routine && b.onEnabled) ((MonoBehaviour)b).StartCoroutine(routine);
				}
			Each(live, "Update");
			Resume(false);
			Each(live, "LateUpdate");
			Resume(true);
			DestroyPending();
		}

		// A failing callback is logged, as Unity does, and the frame goes on.
		static void Safe(Action a)
		{
			try { a(); }
			catch (Exception e) { Debug.LogException(e); }
		}

		static void Each(Behaviour[] live, string message)
		{
			foreach (Behaviour b in live) if (b.onEnabled && b.started && !b.destroyed) Messages.Send(b, message);
		}

		static void Resume(bool endOfFrame)
		{
			Coroutines.RemoveAll(c => c.Done);
			foreach (Coroutine c in Coroutines.ToArray()) if (c.Ready(endOfFrame)) c.Step();
		}

		internal static void DestroyPending()
		{
			while (PendingDestroy.Count > 0)
			{
				Object[] batch = PendingDestroy.ToArray();
				PendingDestroy.Clear();
				foreach (Object o in batch) if (!o.destroyed) o.DestroyNow();
			}
		}

		internal static void Broadcast(string message, object arg, bool withArg)
		{
			foreach (Behaviour b in Behaviours.ToArray()) if (!b.destroyed && b.awoken) Messages.Send(b, message, arg, withArg);
		}
	}
}
