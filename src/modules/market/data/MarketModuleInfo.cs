/*
 * Holds a market's static config: its activation trigger, the per-slot data list and the good view
 * infos keyed by id.
 */
using Brirerix.confs;
using System.Collections.Generic;
using Brirerix.confs.market;
using Glib.utils;

namespace Brirerix.modules.market.data
{
	public class MarketModuleInfo
	{
		public TriggerInfo activate;
		public List<SlotData_Base> slots_data;
		public Dictionary<int, MarketGoodViewInfo> good_views = new Dictionary<int, MarketGoodViewInfo>();
		public MarketModuleInfo ()
		{
		}

		/// <summary>
		/// Scans the slot data in order and returns the first entry with this id, or null when
		/// there is no list or no match.
		/// </summary>
		public virtual SlotData_Base getSlotData(int id)
		{
			if(slots_data == null)
				return null;
			for(int i = 0; i < slots_data.Count; i ++) 
			{
				SlotData_Base slot = slots_data[i];
				if(slot.id == id)
					return slot;
			}
			return null;
		}

		public virtual void addGoodView(MarketGoodViewInfo info)
		{
			// A view with the same id replaces the one stored earlier.
			good_views[info.id] = info;
		}

		public virtual MarketGoodViewInfo getGoodView(int id)
		{
			return good_views.Get(id);
		}
	}
}
