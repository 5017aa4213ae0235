namespace Mivotix.Di
{
	/// <summary>
	/// Declares that the implementing object represents a class that can be built.
	/// </summary>
	public interface IBuilder
	{
		/// <summary>  
		/// Builds an object using the injector.
		/// </summary>  
		/// <param name="injector">The injector.</param>
		object build(IInjector injector);

		/// <param name="obj">The obj.</param>
		/// <param name="injector">The injector.</param>
		void injectInto(object obj, IInjector injector);

		/// <summary>  Marks the class as a singleton.
		/// </summary>  
		void setSingleton();

	}
}
