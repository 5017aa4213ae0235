using org.osflash.signals;


namespace Glib.utils.binder
{
	/**
	* DataProviders are lightweight classes provide data sources for binders. They have no view-logic.
	*/
	public class DataProvider {
		/// <summary>
		/// Subscriber count kept by DataProviderManager. Destroy drops every Update listener.
		/// </summary>
		public int subscribers;
		public Signal Update = new Signal();
		virtual public void Destroy () {
			Update.removeAll();
		}
		virtual public void Start() {}
	}
	
	public class DataProvider <TModel> : DataProvider 
	{
		public TModel Model {get; private set;}

		/// <summary>
		/// Subclasses call this to store Model and notify every listening binder.
		/// </summary>
		protected void validateModel(TModel model) {
			Model = model;
			Update.dispatch();
		}
	}
}
