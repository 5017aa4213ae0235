/*
 * Holds event models keyed by their id, on top of the shared activation trigger from
 * ModuleInfoManager.
 */
using Glib.utils;
using System.Collections.Generic;
using Brirerix.modules.events.data;

namespace Brirerix.confs.info_mng {
    public class EventsInfoManager : ModuleInfoManager {
		public EventsInfoManager() {

		}

		private Dictionary<int, EventModel_Base> _eventsInfo = new Dictionary<int, EventModel_Base>();

		public virtual Dictionary<int, EventModel_Base> eventsInfo { get { return _eventsInfo; } }

		public virtual void addEventInfo(EventModel_Base model)
        {
			// A model whose id is already stored replaces the earlier one.
			_eventsInfo[model.id] = model;
        }

		public virtual EventModel_Base getEventInfo(int eventId)
        {
			return _eventsInfo.Get(eventId);
        }
    }

}
