/*
 * Posts a clan help request for a party order slot. Validation requires the ready module, clan
 * membership, approval from ClanHelpsUtils.canSetPartyRequest, and a slot at slotIndex in the
 * party's target order whose state is 0. _execute registers a main-mod task, loads
 * ClanData_HelpRequests, and aborts if the user already has a request of kind 1. Otherwise it
 * sends HelpRequestsSetPartyRequest for the slot. The reply sets isAccess and requestId.
 */
using Brirerix.modules.clan.com;
using Brirerix.modules.clan.data;
using Brirerix.net.bridge;
using Brirerix.net;
using Brirerix.userData;
using Brirerix;
using System;
using Brirerix.modules.party;
using Brirerix.modules.clan.utils;
using Brirerix.modules.party.data;
using Mivotix.Di;
using Brirerix.modules.modificator.mainMod;

namespace Brirerix.modules.clan.com
{
	public class ComClan_SetHelpPartyRequest : ComClanIsClanned
	{
		[Inject]
		public IInjector injector;
		[Inject]
		public INetBridge_Clans srv;
		[Inject]
		public IServerTime serverTime;
		[Inject]
		public UserProxy UserProxy;
		[Inject]
		public PartyModule party;
		[Inject]
		public IMainModMng mainMod;

		public int slotIndex;
		public bool isAccess;
		public int requestId;

		private ComClan_GetData _com;

		public ComClan_SetHelpPartyRequest()
		{
		}

		override protected void _execute()
		{
			this.mainMod.addTask(true, "ComClan_SetHelpPartyRequest");
			this._com = this.injector.GetInstance(typeof(ComClan_GetData)) as ComClan_GetData;
			this._com.clanId = this.clans.stateInfo.clanId;
			this._com.dataClass = typeof(ClanData_HelpRequests);
			this._com.Out.addOnce(new Action<string>(this._onInfoInited));
			this._com.execute();
		}

		override protected bool _isValidate()
		{
			bool isValidate = base._isValidate();
			if(!isValidate)
				return false;

			// The clans state and the party state are passed together, so both the clan side and
			// the party side must allow a request.
			if(!ClanHelpsUtils.canSetPartyRequest(this.clans.stateInfo, this.party.state_info))
				return false;

			if(this.party.user_party.state_info.targetOrder.getSlot(this.slotIndex) == null)
				return false;

			// Only a slot whose state is exactly 0 can be offered for help; a missing slot fails
			// on the check above.
			if(this.party.user_party.state_info.targetOrder.getSlot(this.slotIndex).state != 0)
				return false;

			return true;

		}

		private void _onInfoInited(string key)
		{
			ClanData_HelpRequests data = this._com.clanData as ClanData_HelpRequests;
			// Clearing the loader before branching stops reset from resetting a finished command.
			this._com = null;
			// Kind 1 marks party requests here, while the academy command checks kind 0, so one
			// request of each kind can exist per user.
			if(data == null || data.getRequestByGid(this.UserProxy.Gid, 1) != null)
			{
				this._execute_complete(OUT_ERROR);
				return;
			}

			srv.HelpRequestsSetPartyRequest(this.clans.stateInfo.clanId, this.slotIndex).addOnce(new Action<bool, int>(this._complete));
		}

		private void _complete(bool isAccess, int requestId)
		{
			// Replies that arrive when the command is no longer in process are ignored.
			if(!this.in_proccess)
				return;

			this.isAccess = isAccess;
			this.requestId = requestId;
			// The party window state is reset to 0 whether the server accepted the request or not.
			this.party.windowState.state = 0;
			if(this.party.windowState.isStrong) { };

			if(isAccess)
			{
				// On success the party timestamp copies the party state's timestampState rather
				// than the current server time.
				this.clans.stateInfo.helpsInfo.partyTimestamp = this.party.state_info.timestampState;
				this._execute_complete();
			}
			else
			{
				this._execute_complete(OUT_ERROR);
			}
		}

		public override void reset()
		{
			base.reset();
			// The task name must match the one added in _execute.
			this.mainMod.removeTask("ComClan_SetHelpPartyRequest");

			if(this._com != null)
				this._com.reset();

			this._com = null;
		}

	}
}
