/*
 * Contract for a dependency injector: maps types to builders or fixed values, then resolves,
 * creates or injects into instances.
 */
using System;


namespace Mivotix.Di
{
	public interface IInjector
	{

		IBuilder Map( Type a, Type b = null );
		IBuilder Map( Type a, IBuilder builder );
		void MapValue(Type a, object value);

		object GetInstance(Type c);

		T GetInstance<T>();
		
		object InstantiateUnmapped(Type c);
		
		T InstantiateUnmapped<T>();
		

		void InjectInto(object obj);
		
		IBuilder GetBuilder(Type c);
	}
}
