// Stand-in for UIWidgets' ListComponentPool: the item views a list has made from its default item, reused as the data changes.
using System.Collections.Generic;
using UnityEngine;

namespace UIWidgets
{
	public class ListComponentPool<TComponent> where TComponent : ListViewItem
	{
		readonly List<TComponent> _active = new List<TComponent>();
		readonly List<TComponent> _cache = new List<TComponent>();

		public List<TComponent> List() => _active;

		// Leaves exactly count active views, taking them from the cache or cloning the template.
		internal void Require(TComponent template, int count)
		{
			while (_active.Count > count)
			{
				TComponent c = _active[_active.Count - 1];
				_active.RemoveAt(_active.Count - 1);
				c.gameObject.SetActive(false);
				_cache.Add(c);
			}
			while (_active.Count < count)
			{
				TComponent c;
				if (_cache.Count > 0) { c = _cache[_cache.Count - 1]; _cache.RemoveAt(_cache.Count - 1); }
				else c = Object.Instantiate(template, template.transform.parent, false);
				c.gameObject.SetActive(true);
				_active.Add(c);
			}
		}
	}
}
