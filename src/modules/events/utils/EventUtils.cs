/*
 * Static item calculations for invite events, combining config from EventsInfoManager with saved
 * state from EventManager. Spent items are the combined awards of all SPENDED invites. The full
 * level cost is the combined cost of every level below the given one. The level-up check and the
 * leftover items both compare these two lists through ItemUtils.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.confs.info_mng;
using Brirerix.modules.events.data;

namespace Brirerix.modules.events.utils
{
	public class EventUtils
	{
		public EventUtils ()
		{
		}



		public static List<ItemPoint> inviteSpendedItems(int eventId, int level, EventManager events, EventsInfoManager eventsInfo)
		{
			// Null for an unknown event id.
			if(eventsInfo.getEventInfo(eventId)==null)
				return null;

			List<ItemPoint> ret = inviteFullSpendedItems(eventId, events, eventsInfo);
			List<ItemPoint> levelCost = inviteFullLevelCost(eventId, level, eventsInfo);

			ItemUtils.filterItems(ret, levelCost);

			return ret;
		}

		public static List<ItemPoint> inviteLevelCost(int eventId, int level, EventsInfoManager eventsInfo)
		{
			EventModel_Invite mod = eventsInfo.getEventInfo(eventId) as EventModel_Invite;
			if(mod==null)
				return null;
			
			// getLevel clamps, so a level past the end reuses the last level's cost.
			return mod.getLevel( level ).exchange.cost;
		}

		public static List<ItemPoint> inviteFullLevelCost(int eventId, int level, EventsInfoManager eventsInfo)
		{
			EventModel_Invite mod = eventsInfo.getEventInfo(eventId) as EventModel_Invite;
			if(mod==null)
				return null;

			List<ItemPoint> ret = new List<ItemPoint>();
			// Collects the costs of levels 0 to level-1. Level 2 gathers the costs of levels 0 and
			// 1; level 0 gathers nothing.
			for(int i = 0; i<level; i++)
			{
				InviteLevelModel levelMod = mod.getLevel(i);

				ret.AddRange( levelMod.exchange.cost );
			}

			return ItemUtils.concatItems(ret);
		}

		public static List<ItemPoint> inviteFullSpendedItems(int eventId, EventManager events, EventsInfoManager eventsInfo)
		{
			EventModel_Invite mod = eventsInfo.getEventInfo(eventId) as EventModel_Invite;
			if(mod==null)
				return null;

			// Null when the event has no saved state or the state is not invite state.
			EventStateInfo_Invite inviteInfo = events.stateInfo.getEvent(eventId) as EventStateInfo_Invite;
			if(inviteInfo==null)
				return null;
			
			List<InviteLink> spendedInvites = inviteInfo.getInvites(InviteLink.SPENDED);
			
			List<ItemPoint> ret = new List<ItemPoint>();
			foreach(InviteLink i in spendedInvites)
			{
				// Spent invites whose config id is not found are skipped.
				EventInviteModel invMod = mod.getInvite( i.id );
				if(invMod!=null)
					ret.AddRange( invMod.awards );
			}

			return ItemUtils.concatItems(ret);
		}


		public static bool inviteCanLevelUp(int eventId, int level, EventManager events, EventsInfoManager eventsInfo)
		{
			if(eventsInfo.getEventInfo(eventId)==null)
				return false;

			List<ItemPoint> levelCost = inviteFullLevelCost(eventId, level, eventsInfo);
			List<ItemPoint> spendedItems = inviteFullSpendedItems(eventId, events, eventsInfo);

			// Checks the full level cost against the spent awards; a null from either helper is
			// passed on as it is.
			return ItemUtils.check(levelCost, spendedItems);
		}
	}
}
