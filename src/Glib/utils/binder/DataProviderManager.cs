/*
 * Shares one DataProvider per uid with reference counting: AddHandler creates and starts a
 * provider of the given type on first use and counts each caller, while RemoveHandler decrements
 * and destroys and forgets the provider once the count reaches zero. A later AddHandler with the
 * same uid returns the existing provider whatever type is passed.
 */
using System;
using System.Collections.Generic;

namespace Glib.utils.binder
{
	
	public class DataProviderManager {

		private Dictionary <int, DataProvider>providers = new Dictionary<int, DataProvider>();

		public DataProvider AddHandler (int uid, Type providerType)
		{
			DataProvider provider = providers.Get(uid);
			if (provider==null) {
				provider = ClassUtils.NewInstance(providerType) as DataProvider;
				providers[uid] = provider;
				provider.Start();
			}
			provider.subscribers++;
			return provider;
		}
		
		public void RemoveHandler (int uid)
		{
			DataProvider provider = providers.Get(uid);
			if (provider !=null ) {
				provider.subscribers --;
				if (provider.subscribers <=0) {
					provider.Destroy();
					providers.Remove(uid);
				}
			}
		}
	}
}
