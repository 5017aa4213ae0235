/*
 * Keeps markers keyed by id. They are loaded once from the server during Init, and the module
 * reports InitComplete only after that list arrives. Each update or removal changes the local
 * dictionary first, then dispatches the matching signal, then sends the change to the server.
 */
using System.Collections.Generic;
using Brirerix;
using Brirerix.net.bridge;
using Brirerix.net;
using Brirerix.comps;
using Mivotix.Di;
using Brirerix.locations;
using Glib.utils;

namespace Brirerix.modules.markers
{
	public class MarkersMng : GameModule
	{
		[Inject]
		public IServerTime servertime;
		[Inject]
		public SignalMng signals;
		[Inject]
		public INetBridge_Markers srv;
		private Dictionary<string, Marker> _markers = new Dictionary<string, Marker>();
		public virtual Dictionary<string, Marker> markers { get { return _markers; } }

		public override void Init ()
		{
			base.Init ();
			srv
				.Init()
				.addOnce(_init);
		}

		/// <summary>
		/// A later marker with the same id overwrites an earlier one in the loaded list.
		/// </summary>
		private void _init (List<Marker> markers)
		{
			foreach(Marker marker in markers)
			{
				_markers[marker.id] = marker;
			}
			InitComplete ();
		}

		public virtual Marker getMarker(string markerId)
		{
			return _markers.Get(markerId);
		}

		public virtual void removeMarker(string markerId)
		{
			if(!hasMarker(markerId))
				return;
			// The marker is fetched before removal so the removed object can travel with the
			// signal and the server call.
			Marker marker = getMarker(markerId);
			_markers.Remove(markerId);
			signals.MARKER_REMOVED.dispatch(marker);
			srv.Remove(marker);
		}

		public virtual bool hasEqualMrk(Marker marker)
		{
			return marker != null && hasMarker(marker.id) && marker.isEqual (getMarker (marker.id));
		}

		public virtual bool hasEqualMrk2(string markerId, string markerValue)
		{
			return hasMarker(markerId) && getMarker(markerId).value == markerValue;
		}

		public virtual bool hasMarker(string markerId)
		{
			return _markers.ContainsKey(markerId);
		}

		public virtual void updateMarker(Marker marker)
		{
			// A marker identical in all three fields causes no signal and no server call.
			if(hasEqualMrk(marker))
				return;
			Marker oldMarker = getMarker(marker.id);
			_markers[marker.id] = marker;
			// A new id fires both signals. An existing id fires only the signal for the fields
			// that changed. For example, old value "a" at 10 and new value "a" at 20 fires only
			// MARKER_TIMESTAMP_UPDATED.
			if (oldMarker != null) 
			{
				if (oldMarker.value != marker.value)
					signals.MARKER_VALUE_UPDATED.dispatch (marker);
				if(oldMarker.timestamp != marker.timestamp)
					signals.MARKER_TIMESTAMP_UPDATED.dispatch(marker);
			} 
			else 
			{
				signals.MARKER_VALUE_UPDATED.dispatch (marker);
				signals.MARKER_TIMESTAMP_UPDATED.dispatch(marker);
			}
			srv.Update(marker);
		}

		public virtual void updateMarker2(string id, string value)
		{
			// The new marker is stamped with the current server time, so an unchanged value still
			// counts as an update when the time differs.
			updateMarker(Marker.factoryMethod(id, value, servertime.CurrentTime));
		}

		public virtual int getTimestamp(string markerId)
		{
			// A missing id yields 0 here and null from getValue.
			return hasMarker(markerId) ? getMarker (markerId).timestamp : 0;
		}

		public virtual string getValue(string markerId)
		{
			return hasMarker(markerId) ? getMarker(markerId).value : null;
		}
	}
}
