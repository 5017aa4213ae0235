/*
 * An async command that is also a mutable list of child commands; Add and Insert pass each new
 * child to the injected IInjector when one is set, and reset cascades to every child that is an
 * AsyncCommand. Order and execution are left to subclasses such as sequences and parallel groups.
 */
using System;
using System.Collections.Generic;
using Brirerix.Glib.utils;
using Mivotix.Di;

namespace Glib.utils.commands {

	public class ComList<T> : AsyncCommand, IList<T> where T:ICommand {

		protected List<T> _commands = new List<T>();

		[Inject]
		public IInjector injector;

		public ComList (): base()
		{
		}

		public void Add (T item)
		{
			_commands.Add(item);

			// Without an injector the child is stored uninjected.
			if(injector == null) return;
			injector.InjectInto(item);
		}

		public void Clear ()
		{
			_commands.Clear();
		}

		public bool Contains (T item)
		{
			return _commands.Contains(item);
		}

		public void CopyTo (T[] array, int arrayIndex)
		{
			_commands.CopyTo(array, arrayIndex);
		}

		/// <summary>
		/// Explicit implementation, so Remove is reached only through ICollection&lt;T&gt;.
		/// </summary>
		bool ICollection<T>.Remove (T item)
		{
			return _commands.Remove(item);
		}

		public int Count {
			get {
				return _commands.Count;
			}
		}

		public bool IsReadOnly {
			get {
				return false;
			}
		}

		public override void reset ()
		{
			foreach(var o in _commands) {
				var ac = o as AsyncCommand;
				if(ac == null) continue;
				ac.reset();
			}
			base.reset ();
		}

		#region IEnumerable implementation

		public IEnumerator<T> GetEnumerator ()
		{
			return _commands.GetEnumerator();
		}

		#endregion

		#region IEnumerable implementation

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator ()
		{
			return GetEnumerator ();
		}

		#endregion

		#region IList implementation

		public int IndexOf (T item)
		{
			return _commands.IndexOf(item);
		}

		public void Insert (int index, T item)
		{
			_commands.Insert(index, item);

			if(injector == null) return;
			injector.InjectInto(item);
		}

		public void RemoveAt (int index)
		{
			_commands.RemoveAt(index);
		}

		public T this [int index] {
			get {
				return _commands[index];
			}
			set {
				// Unlike Add and Insert, replacing a child through the indexer does not inject it.
				_commands[index] = value;
			}
		}

		#endregion
	}
}
