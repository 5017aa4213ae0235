/*
 * Declares a shared set of signals, each created together with the SignalMng instance, that code
 * subscribes to and dispatches on. A listener and a dispatcher only meet when both reach the same
 * injected instance. B_SocialEvent_LevelUp, for example, listens on LEVEL_UP.
 */
using org.osflash.signals;
using Brirerix.modules.markers;
using Brirerix.modules.profileOptions;
using Brirerix.items;

namespace Brirerix.comps
{
	public class SignalMng 
	{
		/// <summary>
		/// The int dispatched here reaches B_SocialEvent_LevelUp, which passes it on as its own
		/// event data.
		/// </summary>
		public Signal<int> LEVEL_UP = new Signal<int>();
		public Signal<int> LEVEL_UP_INITIATED = new Signal<int>();
        public Signal<int> WAITING_LEVEL_UP = new Signal<int> ();
		
		// options
		public Signal<Opt_Base> OPTIONS_CHANGE = new Signal<Opt_Base> ();

		public Signal<Marker> MARKER_VALUE_UPDATED = new Signal<Marker> ();
		public Signal<Marker> MARKER_TIMESTAMP_UPDATED = new Signal<Marker> ();
		public Signal<Marker> MARKER_REMOVED = new Signal<Marker>();

        public Signal<int> OPEN_BLOCK_GROUP = new Signal<int> ();
		
		public Signal<string> CLIENTS_EVENT = new Signal<string> ();
		
		/// player leaved pasture
		public Signal<int> PLAYER_LEAVE = new Signal<int>();
		public Signal<int> PLAYER_VISIT_START = new Signal<int>();
		public Signal<int> PLAYER_VISIT_END = new Signal<int>();
		public Signal PARTY_DECLINED = new Signal();
		/// plant on field
		public Signal<int> ON_FIELD_PLANT = new Signal<int>();
		
		public Signal<int> STORAGE_UPGRADE = new Signal<int>();		
		/// storage is full (for normal interface)
		public Signal<int, ItemPoint> STORAGE_FULL = new Signal<int, ItemPoint>();
			
	}
}
