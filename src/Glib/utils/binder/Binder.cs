/*
 * Connects a consumer's Validate callback to a shared DataProvider fetched from
 * DataProviderManager by Uid. Start reports the current model, or null when there is none yet, and
 * subscribes to later updates; Stop unsubscribes and releases the provider. A second Start before
 * Stop does nothing.
 */
using Mivotix.Di;
using UnityEngine;
using System;

namespace Glib.utils.binder
{
	public class Binder <TModel> where TModel : class {
		[Inject] public DataProviderManager mng;
		
		public int Uid;
		public bool SubscribeToChanges=true;
		public Type ProviderType;
		public Action <TModel> Validate;
		
		private DataProvider <TModel> _dataProvider;

		public void Start ()
		{
			if (_dataProvider!=null) {
				return;
			}
			// If the provider is not a DataProvider of TModel, the cast yields null and Start does
			// nothing further.
			_dataProvider = mng.AddHandler(Uid, ProviderType) as DataProvider <TModel>;
			if (_dataProvider!=null) {
				if (_dataProvider.Model!=null) {
					DataReady();
					if (SubscribeToChanges) {
						_dataProvider.Update.add(DataUpdate);
					}
				} else {
					DataEmpty();
					if (SubscribeToChanges) {
						_dataProvider.Update.add(DataUpdate);
					} else {
						// Even without subscription, an empty provider is listened to once so the
						// first model still arrives.
						_dataProvider.Update.addOnce(DataUpdate);
					}
				}
			}
		}
		
		public void Stop () 
		{
			if (_dataProvider!=null) {
				_dataProvider.Update.remove(DataUpdate);
				mng.RemoveHandler(Uid);
				_dataProvider = null;
			}
		}
		
		private void DataUpdate ()
		{
			DataReady();
		}

		private void DataEmpty ()
		{
			// Validate must be set before Start, since it is called without a null check.
			Validate(null);
		}

		private void DataReady ()
		{
			Validate(_dataProvider.Model);
		}
	}

	public class TestModel {
		public string info;
		public int someField;
	}
}
