/*
 * Keeps the proxy's next object uid above the uid of every non-virtual object seen in a user
 * location. Activate scans the current location's objects once, then subscribes onRegistry so that
 * later registrations raise the counter too. Both paths ignore locations that are not user
 * locations.
 */
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.objects;
using Mivotix.Di;

namespace Brirerix.controller.brirerixObjects {
	public class BrirerixObjectUidService {
		[Inject]
		public BrirerixObjectProxy BrirerixObjectProxy;

		/// <summary>
		/// The LocationModule.
		/// </summary>
		[Inject]
		public locations.ILocationModule LocationModule;
		
		[Inject]
		public BrirerixObjectSignals BrirerixObjectSignals;

		public BrirerixObjectUidService() {
		}

		public void Activate() {
			var location = LocationModule.Current;
			if ( location != null && location.IsUser ) {
				var objects = location.Objects;
				if ( objects != null && objects.Count > 0 )
					foreach ( var obj in objects )
						onRegistry( obj );
			}
			BrirerixObjectSignals.OnRegistry.add( onRegistry );
		}

		private void onRegistry( BrirerixObjectModel obj ) {
			if ( LocationModule.Current == null || !LocationModule.Current.IsUser ) return;
			// Example: with NextObjectUid 5, an object with Uid 7 sets it to 8, and an object with
			// Uid 3 leaves it at 5.
			if ( !obj.IsVirtual && obj.Uid >= BrirerixObjectProxy.NextObjectUid )
				BrirerixObjectProxy.NextObjectUid = obj.Uid + 1;
		}
	}
}
