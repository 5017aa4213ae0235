/*
 * Recycles objects by their exact runtime type. Set files instances in the pool, and Get<T0> hands
 * back the oldest stored T0. When none is stored, Get<T0> asks Injector for a new one, so Injector
 * must be assigned before any miss.
 */
using System;
using System.Collections.Generic;

using Mivotix.Di;

namespace Brirerix.utils
{
	public class TypedPool<T>
	{
		public IInjector Injector;

		private Dictionary<Type, List<T>> _store;

		public T0 Get<T0>() where T0 : T
		{
			Type type = typeof(T0);
			if (_store != null && _store.ContainsKey(type))
			{
				List<T> list = _store[type];
				if (list.Count > 0)
				{
					T r = list[0];
					list.RemoveAt(0);
					return (T0)r;
				}
			}

			return Injector.InstantiateUnmapped<T0>();
		}
		
		public void Set(T element)
		{
			if (element == null)
				return;
			
			// The key is the runtime type, so a subclass instance is only returned by Get of that
			// subclass, never by Get of its base.
			Type type = element.GetType();
			
			if (_store == null)
				_store = new Dictionary<Type, List<T>>();
			
			if (!_store.ContainsKey(type))
				_store[type] = new List<T>();
				
			_store[type].Add(element);
		}
		
		public void Set(List<T> list)
		{
			if (list == null || list.Count == 0)
				return;
			
			foreach(var obj in list)
			{
				Set(obj);
			}
			list.Clear();
		}
	}
}
