/*
 * Loads a slot in the user's own party that has a clan help request, through the clan help-request
 * server call. The item to pay for is a clone of the slot item reduced by the helpers count and
 * floored at 0: count 5 with 2 helpers costs 3, and with 7 helpers costs 0. On success the slot
 * completes, and if every slot is then done, the party is completed through the current state,
 * which is cast to PartyState_InOrder. A slot is loadable only when request is set.
 */
using Brirerix.modules.party.data;
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.net.bridge;
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.modules.party.controller;
using Mivotix.Di;
using Brirerix.modules.party.states;

namespace Brirerix.modules.party.com
{
	public class ComParty_HandleSlotClanUser : ComParty_HandleSlotBase
	{
		[Inject]
		public INetBridge_Clans					srv;

		public ClanHelpRequest_Party			request;

		protected override void _initParams()
		{
			_partyControl = party.user_party;
			// The clone keeps the slot's own item count unchanged.
			_item = slot.item.cloneItem();
			_item.count = _item.count - request.helpersCount;
			if (_item.count <= 0)
			{
				_item.count = 0;
			}
		}
		protected override void _loadSlot()
		{
			srv.HelpRequestsPartySlotComplete(request.requestId).addOnce(_complete);
		}
		private void _complete(bool success, List<ItemPoint> awards = null)
		{
			if (!in_proccess)
			{
				return;
			}
			if (success)
			{
				_slotComplete(true, awards);
				if (party.user_party.info.isAllSlotsCompleted())
				{
					((PartyState_InOrder)party.user_party.state_machine.currentState).completeParty();
				}
			}
			else
			{
				_slotComplete(false, null);
			}
		}

		protected override bool _checkSlot_toLoad()
		{
			bool base_answer = base._checkSlot_toLoad();
			if (!base_answer)
			{
				return false;
			}
			if (request == null)
			{
				return false;
			}
			return true;
		}
	}
}
