/*
 * Recycles T objects through one stack shared by every pool of the same T: Instance pops an
 * object, skipping nulls, or calls CreateNew, which subclasses must override; Free pushes it back.
 */
using System.Collections.Generic;

namespace Brirerix.utils
{
	public class ObjectPool<T>
	{
		protected static Stack<T> Cache = new Stack<T>();

		public ObjectPool()
		{
		}

		protected virtual T CreateNew()
		{
			throw new System.NotImplementedException("ObjectPool::CreateNew");
		}


		public T Instance()
		{
			T result;
			if (Cache.Count > 0)
			{
				result = Cache.Pop();
				if(result == null) return Instance();
			}
			else
			{
				result = CreateNew();
				
			}
			return result;
		}


		public void Free(T obj)
		{
			Cache.Push(obj);
		}
	}
}
