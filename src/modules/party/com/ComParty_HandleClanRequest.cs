/*
 * Tells the server that the clan help request for a party slot is done. The caller must set
 * request before execute. The user's party must be ready and in state 3, otherwise the command
 * ends with OUT_ERROR. On success the request's slot is marked completed and announced, and any
 * awards are processed. A server failure ends with OUT_ERROR.
 */
using Glib.utils.commands;
using Mivotix.Di;
using Brirerix.modules.party.data;
using Brirerix.model.proxy;
using Brirerix.net.bridge;
using Brirerix.modules.resource;
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.items;
using System.Collections.Generic;
using Brirerix.modules.clan.data;
using Brirerix.utils.commands;

namespace Brirerix.modules.party.com
{
	public class ComParty_HandleClanRequest : AsyncCommand
	{
		[Inject]
		public PartyModule						party;
		[Inject]
		public INetBridge_Clans					srv;
		[Inject]
		public ResourceProxy					resource;
		[Inject]
		public IResourceCmds					ResourceCmds;

		public ClanHelpRequest_Party			request;

		public override void execute()
		{
			base.execute();
			if (!party.IsReady || party.user_party == null || party.user_party.state != 3)
			{
				_execute_complete(OUT_ERROR);
				return;
			}
			srv.HelpRequestsPartySlotComplete(request.requestId).addOnce(_complete);
		}

		private void _complete(bool success, List<ItemPoint> awards)
		{
			if (!in_proccess)
			{
				return;
			}
			if (success)
			{
				// The party state is checked again because it may have changed while the server
				// call was pending.
				if (party.user_party.state == 3)
				{
					PartySlotInfo slot = party.user_party.info.targetOrder.getSlot(request.slotIndex);
					if (slot != null)
					{
						// State 10 marks the slot as completed, and the SLOT_COMPLETED dispatch
						// carries the slot's index.
						slot.state = 10;
						party.user_party.SLOT_COMPLETED.dispatch(slot.index);
					}
				}
				if (awards != null && awards.Count > 0)
				{
					ResourceCmds.Process(awards, false, true);
				}
				_execute_complete();
			}
			else
			{
				_execute_complete(OUT_ERROR);
			}
		}
	}
}
