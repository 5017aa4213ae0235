/*
 * Saved state of the events module: the access flag, when access was granted, and per-event states
 * keyed by id.
 */
using System.Collections.Generic;
using Glib.utils;

namespace Brirerix.modules.events.data
{
	public class EventsMngStateInfo : IAccessableInfo
	{
		private Dictionary<int, EventStateInfo_Base> _events = new Dictionary<int, EventStateInfo_Base>();

		private bool _isAccess = false;
		public virtual bool isAccess
		{	
			get{ return _isAccess; }
			set{ _isAccess = value; }
		}

		private int _timestampAccessed = 0;
		public virtual int timestampAccessed
		{	
			get{ return _timestampAccessed; }
			set{ _timestampAccessed = value; }
		}

		public virtual EventStateInfo_Base getEvent(int id)
		{
			return _events.Get(id);
		}

		public virtual void addEvent(EventStateInfo_Base info)
		{
			// Keyed by info.id; adding the same id again replaces the earlier state.
			_events[info.id] = info;
		}
	}
}
