using System;
using System.Collections.Generic;

namespace Mivotix.Di
{
	/// <summary>
	/// Type map over builders. GetInstance asks the builder mapped to the type (a singleton
	/// builder keeps its first instance); an unmapped type gives null, or with autoMap is mapped to
	/// itself on first use. The injector is mapped to IInjector from the start.
	/// </summary>
	public class Injector : IInjector
	{
		private readonly bool _autoMap;
		private readonly Dictionary<Type, IBuilder> _builders = new Dictionary<Type, IBuilder>();
		private readonly Dictionary<Type, GenericBuilder> _unmapped = new Dictionary<Type, GenericBuilder>();

		public Injector(bool autoMap)
		{
			_autoMap = autoMap;
			MapValue(typeof(IInjector), this);
		}

		/// <summary>A later Map of the same type replaces the earlier one.</summary>
		public IBuilder Map(Type a, Type b = null)
		{
			return Map(a, new GenericBuilder(b ?? a));
		}

		public IBuilder Map(Type a, IBuilder builder)
		{
			_builders[a] = builder;
			return builder;
		}

		public void MapValue(Type a, object value)
		{
			Map(a, new ValueBuilder(value));
		}

		public IBuilder GetBuilder(Type c)
		{
			return _builders.TryGetValue(c, out var builder) ? builder : null;
		}

		public object GetInstance(Type c)
		{
			var builder = GetBuilder(c);
			if (builder == null)
			{
				if (!_autoMap || c.IsAbstract || c.IsInterface) return null;
				builder = Map(c);
			}
			return builder.build(this);
		}

		public T GetInstance<T>()
		{
			return (T)GetInstance(typeof(T));
		}

		/// <summary>A new instance on every call (unless the type is marked Singleton), whatever the type is mapped to.</summary>
		public object InstantiateUnmapped(Type c)
		{
			return unmappedBuilder(c).build(this);
		}

		public T InstantiateUnmapped<T>()
		{
			return (T)InstantiateUnmapped(typeof(T));
		}

		/// <summary>Fills the Inject fields of an object made elsewhere; null is ignored.</summary>
		public void InjectInto(object obj)
		{
			if (obj == null) return;
			unmappedBuilder(obj.GetType()).injectInto(obj, this);
		}

		private GenericBuilder unmappedBuilder(Type c)
		{
			if (!_unmapped.TryGetValue(c, out var builder))
				_unmapped[c] = builder = new GenericBuilder(c);
			return builder;
		}

		private class ValueBuilder : IBuilder
		{
			private readonly object _value;

			public ValueBuilder(object value)
			{
				_value = value;
			}

			public object build(IInjector injector) => _value;

			public void injectInto(object obj, IInjector injector)
			{
			}

			public void setSingleton()
			{
			}
		}
	}
}
