using System.Collections.Generic;

namespace Glib.utils
{
	/// <summary>
	/// Reuses objects: Get takes a released one or makes a new one; at most capacity objects are
	/// kept. Released objects are handed out as they are, without reset.
	/// </summary>
	public class GenericPool<T> where T : new()
	{
		private readonly int _capacity;
		private readonly List<T> _items;

		public GenericPool(int capacity)
		{
			_capacity = capacity;
			_items = new List<T>(capacity);
		}

		public T Get()
		{
			if (_items.Count == 0) return new T();
			var item = _items[_items.Count - 1];
			_items.RemoveAt(_items.Count - 1);
			return item;
		}

		public void Release(IEnumerable<T> items)
		{
			foreach (var item in items)
				if (_items.Count < _capacity) _items.Add(item);
		}
	}
}
