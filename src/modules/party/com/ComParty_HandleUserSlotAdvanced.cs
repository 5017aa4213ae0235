/*
 * Chooses how to load a slot in the user's own party. Outside a ready clan it runs
 * ComParty_HandleSlotUser directly. Inside a clan it first loads the help requests. If the user's
 * party request points at this slot and at the current target order, it runs
 * ComParty_HandleSlotClanUser; every other case falls back to the plain user command. The chosen
 * child's Out result completes this command, and reset resets and drops every child.
 */
using Glib.utils.commands;
using Brirerix.modules.clan;
using Mivotix.Di;
using Brirerix.modules.party.data;
using Brirerix.modules.clan.com;
using Brirerix.modules.clan.data;
using Brirerix.utils.commands;
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.userData;

namespace Brirerix.modules.party.com
{
	public class ComParty_HandleUserSlotAdvanced : AsyncCommand
	{
		[Inject]
		public IInjector						injector;
		[Inject]
		public ClansMng							clans;
		[Inject]
		public UserProxy						UserProxy;
		[Inject]
		public PartyModule						party;

		public PartySlotInfo					slot;
		private ComParty_HandleSlotUser		_baseCom;
		private ComParty_HandleSlotClanUser	_clanCom;
		private ComClan_GetData				_getData;

		public override void execute()
		{
			base.execute();
			if (!party.IsReady || party.user_party == null || party.user_party.state != 3)
			{
				_execute_complete(OUT_ERROR);
				return;
			}
			if (clans.ModuleState != ModuleStates.Ready || !clans.stateInfo.inClan)
			{
				_baseHandle();
			}
			else
			{
				_getData = injector.GetInstance<ComClan_GetData>();
				_getData.clanId = clans.stateInfo.clanId;
				_getData.dataClass = typeof(ClanData_HelpRequests);
				_getData.Out.addOnce(_dataGetted);
				_getData.execute();
			}
		}
		private void _dataGetted(string key)
		{
			// The party is checked again because it may have changed while the clan data was
			// loading.
			if (!party.IsReady || party.user_party == null || party.user_party.state != 3)
			{
				_execute_complete(OUT_ERROR);
				return;
			}
			ClanData_HelpRequests clanData = _getData.clanData as ClanData_HelpRequests;
			ClanHelpRequest_Party request = clanData?.getRequestByGid(UserProxy.Gid, 1) as ClanHelpRequest_Party;
			// Both the slot index and the order uid must match, so a request for slot 2 of an
			// earlier order is ignored.
			if (request != null && request.slotIndex == slot.index && request.orderUid == party.user_party.info.targetOrder.uid)
			{
				_clanHandle(request);
			}
			else
			{
				_baseHandle();
			}
		}
		private void _baseHandle()
		{
			_baseCom = injector.GetInstance<ComParty_HandleSlotUser>();
			_baseCom.slot = slot;
			_baseCom.Out.addOnce(_execute_complete);
			_baseCom.execute();
		}

		private void _clanHandle(ClanHelpRequest_Party request)
		{
			_clanCom = injector.GetInstance<ComParty_HandleSlotClanUser>();
			_clanCom.slot = slot;
			_clanCom.request = request;
			_clanCom.Out.addOnce(_execute_complete);
			_clanCom.execute();
		}

		public override void reset()
		{
			base.reset();
			_baseCom?.reset();
			_baseCom = null;
			_clanCom?.reset();
			_clanCom = null;
			_getData?.reset();
			_getData = null;
		}
	}
}
