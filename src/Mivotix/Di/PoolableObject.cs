/*
 * Base for objects returned to the pool assigned by their builder; ReleaseInstance throws when no
 * pool was set.
 */
using System;

namespace Mivotix.Di
{
	public abstract class PoolableObject
	{
		private IPool _pool;

		public void SetObjectPool(IPool pool)
		{
			_pool = pool;
		}

		public void ReleaseInstance()
		{
			if (_pool == null)
				throw new Exception("pool is not set for a object " + GetType().FullName);

			_pool.ReleaseObject(this);
		}
	}
}
