// Stands in for the Unity engine.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}
	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		float _until = -1f;
		public WaitForSecondsRealtime(float time) { waitTime = time; }
		public float waitTime { get; set; }
		public override bool keepWaiting
		{
			get
			{
				if (_until < 0f) _until = Time.realtimeSinceStartup + waitTime;
				if (Time.realtimeSinceStartup < _until) return true;
				_until = -1f;
				return false;
			}
		}
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		readonly Func<bool> _predicate;
		public WaitUntil(Func<bool> predicate) { _predicate = predicate; }
		public override bool keepWaiting => !_predicate();
	}

	public class AsyncOperation : YieldInstruction
	{
		bool _done;
		Func<bool> _poll;
		public bool isDone { get { if (!_done && _poll != null && _poll()) Finish(); return _done; } }
		/// <summary>
		/// In this stub a handler added after the operation has finished is never called, while
		/// Unity calls such a handler at once.
		/// </summary>
		public event Action<AsyncOperation> completed;

		// Done once poll answers true; the frame loop asks it every frame.
		internal void Watch(Func<bool> poll) { _poll = poll; Player.Watched.Add(this); }
		internal void Finish()
		{
			if (_done) return;
			_done = true;
			Player.Watched.Remove(this);
			completed?.Invoke(this);
		}
	}

	// A routine runs up to its first yield when started; later steps run from the frame loop. A yielded IEnumerator
	// (a CustomYieldInstruction too) runs nested, its parent continuing when it ends.
	public sealed class Coroutine : YieldInstruction
	{
		readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
		readonly MonoBehaviour _owner;
		object _wait;
		float _waitUntil;
		int _waitFrame;

		internal readonly IEnumerator Root;
		internal string MethodName => Root.GetType().Name.StartsWith("<") ? Root.GetType().Name.Substring(1, Root.GetType().Name.IndexOf('>') - 1) : null;
		internal bool Done { get; private set; }
		internal bool AtEndOfFrame => _wait is WaitForEndOfFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			_owner = owner;
			Root = routine;
			_stack.Push(routine);
			Player.Coroutines.Add(this);
		}

		internal bool Ready(bool endOfFrame)
		{
			if (Done || endOfFrame != AtEndOfFrame) return false;
			switch (_wait)
			{
				case WaitForEndOfFrame _: return true;
				case WaitForSeconds _: return Time.time >= _waitUntil;
				case Coroutine c: return c.Done;
				case AsyncOperation op: return op.isDone;
				default: return Time.frameCount > _waitFrame;
			}
		}

		internal void Step()
		{
			while (!Done && _stack.Count > 0)
			{
				IEnumerator top = _stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e, _owner); Stop(); return; }
				if (Done) return;
				if (!more) { _stack.Pop(); continue; }
				object y = top.Current;
				if (y is IEnumerator nested) { _stack.Push(nested); continue; }
				_wait = y;
				_waitFrame = Time.frameCount;
				if (y is WaitForSeconds w) _waitUntil = Time.time + w.m_Seconds;
				return;
			}
			Stop();
		}

		internal void Stop()
		{
			Done = true;
			_stack.Clear();
			_owner.coroutines.Remove(this);
		}
	}
}
