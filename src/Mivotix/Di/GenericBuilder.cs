/*
 * Creates instances of one type for a dependency injector, with optional singleton caching and
 * object pooling. On the first build or injectInto it scans public fields marked Inject and finds
 * the parameterless constructor. build then returns the cached singleton, reuses a pooled object,
 * or constructs a new one and fills its marked fields from the injector. Poolable instances get
 * this builder as their pool, so ReleaseInstance returns them here through ReleaseObject.
 */
namespace Mivotix.Di
{
	using Glib.nk.errors;
	using System;
	using System.Collections.Generic;
	using System.Reflection;
	using Glib.utils;

	public class GenericBuilder : IBuilder, IPool
	{
		/// <summary>
		/// Cap on pooled objects unless the type carries PoolLimit, which replaces it on the next
		/// new poolable build.
		/// </summary>
		private const int DefaultPoolLimit = 128;

		private bool _isSingleton;

		private object _instance;

		private Type _type;

		private bool _isDescribed;

		private List<MethodEntry> _methodEntries = new List<MethodEntry>();

		private List<FieldEntry> _fieldEntries = new List<FieldEntry>();

		private ConstructorInfo _constructorInfo;

		private List<PoolableObject> _pool;

		private int _poolInitialCapacity = 8;

		private int _poolLimit = DefaultPoolLimit;

		private static Type[] EMPTY_TYPE_ARRAY = new Type[0];
		private static object[] EMPTY_PARAMS_ARRAY = new object[0];

		public GenericBuilder(Type type)
		{
			_type = type;
		}

		public void setSingleton()
		{
			_isSingleton = true;
		}

		/// <summary>
		/// The first release creates the pool and is always added; later releases are dropped when
		/// the pool is full or already holds that object, e.g. with a limit of 2 and two pooled
		/// objects, a third release is ignored.
		/// </summary>
		public void ReleaseObject(PoolableObject obj)
		{
			if (_isSingleton)
				throw new Exception("singleton can not be pooled " + obj.GetType().FullName);

			if (_pool == null)
			{
				_pool = new List<PoolableObject>(_poolInitialCapacity);
			}
			else if (_pool.Count >= _poolLimit || _pool.Contains(obj))
			{
				return;
			}

			_pool.Add(obj);
		}

		private void buildTypeDescription()
		{
			var injectAttr = typeof(Inject);
			foreach (var fieldInfo in _type.GetFields())
			{
				// GetFields with no flags returns only public fields, so Inject on a non-public
				// field is never seen.
				object[] attributes = fieldInfo.GetCustomAttributes(injectAttr, true);
				if (attributes != null && attributes.Length > 0f)
				{
					_fieldEntries.Add(new FieldEntry()
					{
						field = fieldInfo,
						type = fieldInfo.FieldType
					});
				}
			}
			_constructorInfo = _type.GetConstructor(EMPTY_TYPE_ARRAY);
			// The Singleton attribute and setSingleton both mark the type; caching happens inside
			// build, so setSingleton affects only builds made after it.
			if (!_isSingleton)
				_isSingleton = _type.GetCustomAttribute<Singleton>() != null;
			_isDescribed = true;
		}

		public void injectInto(object obj, IInjector injector)
		{
			if (!_isDescribed)
			{
				buildTypeDescription();
			}

			try
			{
				_injectInto(obj, injector);
			}
			catch (Exception e)
			{
				throw new InjectorError("failed to inject into " + _type, e);
			}
		}

		private void _injectInto(object obj, IInjector injector)
		{
			foreach (var f in _fieldEntries)
			{
				f.field.SetValue(obj, injector.GetInstance(f.type));
			}

			foreach (var methodEntry in _methodEntries)
			{
				var arguments = new object[methodEntry.paramTypes.Length];
				for (var i = 0; i < arguments.Length; i++)
				{
					arguments[i] = injector.GetInstance(methodEntry.paramTypes[i]);
				}

				methodEntry.method.Invoke(obj, arguments);
			}
		}

		public object build(IInjector injector)
		{
			if (_instance != null)
				return _instance;

			if (!_isDescribed)
			{
				buildTypeDescription();

				if (_constructorInfo == null)
				{
					throw new InjectorError("valid constructor not found for type " + _type);
				}
			}

			// A pooled object is returned as it is, with no re-injection, so its fields keep the
			// values from its previous use.
			if (_pool != null && _pool.Count > 0)
				return _pool.RemoveLast();

			object result = null;
			try
			{
				result = _constructorInfo.Invoke(EMPTY_PARAMS_ARRAY);
				_injectInto(result, injector);
			}
			catch (Exception e)
			{
				throw new InjectorError("failed to instantiate " + _type, e);
			}

			// Every later build returns this cached instance, and singletons never get a pool, so
			// ReleaseInstance on one throws.
			if (_isSingleton)
			{
				_instance = result;
			}
			else if (result is PoolableObject)
			{
				var poolableObject = (PoolableObject)result;
				poolableObject.SetObjectPool(this);

				// Read on every new poolable build: PoolLimit(4) sets the cap to 4 and the initial
				// pool capacity to 4 (below 8), while PoolLimit(20) keeps a capacity of 8.
				var poolLimit = _type.GetCustomAttribute<PoolLimit>();
				if (poolLimit != null)
				{
					_poolLimit = poolLimit.Value;
					if (_poolLimit < _poolInitialCapacity)
						_poolInitialCapacity = _poolLimit;
				}
			}

			return result;
		}

		private class MethodEntry
		{
			public MethodInfo method;
			public Type[] paramTypes;
		}

		private class FieldEntry
		{
			public FieldInfo field;
			public Type type;
		}
	}
}
