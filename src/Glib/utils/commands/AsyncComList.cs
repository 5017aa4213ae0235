/*
 * Holds an ordered list of child commands for an AsyncCom subclass, which defines how they run.
 * Resetting the list command resets each child that is an AsyncCom and then empties the list, so
 * children must be added again before the next Execute.
 */
using Brirerix.Glib.utils.commands;

namespace Glib.utils.commands
{
	public abstract class AsyncComList
		<T> : AsyncCom
		where T : ICom
	{
		protected readonly System.Collections.Generic.List<T> _commands= new System.Collections.Generic.List<T>();
		
		public void Add(T item)
		{
			_commands.Add(item);
		}
		
		public void Clear()
		{
			_commands.Clear();
		}
		
		public bool Contains(T item)
		{
			return _commands.Contains(item);
		}
		
		public void CopyTo(T[] array, int arrayIndex)
		{
			_commands.CopyTo(array,arrayIndex);
		}
		
		private bool Remove(T item)
		{
			return _commands.Remove(item);
		}
		
		public int Count => _commands.Count;
		
		public bool IsReadOnly => false;

		/// <summary>
		/// Runs only through Reset, which skips it when the command is already Reseted, so children
		/// of a never-executed list are not reset.
		/// </summary>
		protected override void reset()
		{
			foreach (var com in _commands)
			{
				if (com is AsyncCom asyncCom) asyncCom.Reset();
			}
			
			_commands.Clear();
		}
		
		public int IndexOf(T item)
		{
			return _commands.IndexOf(item);
		}
		
		public void Insert(int index, T item)
		{
			_commands.Insert(index,item);
		}
		
		public void RemoveAt(int index)
		{
			_commands.RemoveAt(index);
		}
		
		public T this[int index]
		{
			get => _commands[index];
			set => _commands[index] = value;
		}
	}
}
