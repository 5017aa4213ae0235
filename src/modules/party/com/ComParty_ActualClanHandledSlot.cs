/*
 * Completes the user's clan-assisted party slot once enough helpers have answered. It needs the
 * user's party in state 3, otherwise it ends with OUT_ERROR. If the user is in a ready clan, it
 * loads the clan's help-request data, looks up the user's party request by gid with kind 1, and
 * runs ComParty_HandleClanRequest when the helpers count has reached the item count. In every
 * other case it finishes normally. reset resets and drops both child commands.
 */
using Glib.utils.commands;
using Brirerix.modules.clan;
using Mivotix.Di;
using Brirerix.modules.party.data;
using Brirerix.modules.clan.com;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.net.bridge;
using Brirerix.userData;

namespace Brirerix.modules.party.com
{
	public class ComParty_ActualClanHandledSlot : AsyncCommand
	{
		[Inject]
		public ClansMng							clans;
		[Inject]
		public IInjector						injector;
		[Inject]
		public PartyModule						party;
		[Inject]
		public UserProxy						UserProxy;
		[Inject]
		public INetBridge_Party					srv;
		private ComClan_GetData					_com;
		private ComParty_HandleClanRequest		_handleRequest;

		public override void execute()
		{
			base.execute();
			if (!party.IsReady || party.user_party == null || party.user_party.state != 3)
			{
				_execute_complete(OUT_ERROR);
				return;
			}
			if (clans.ModuleState == ModuleStates.Ready && clans.stateInfo.inClan)
			{
				_com = injector.GetInstance<ComClan_GetData>();
				_com.clanId = clans.stateInfo.clanId;
				_com.dataClass = typeof(ClanData_HelpRequests);
				_com.Out.addOnce(_dataLoaded);
				_com.execute();
			}
			else
			{
				_execute_complete();
			}
		}
		private void _dataLoaded(string key)
		{
			ClanData_HelpRequests clanData = _com.clanData as ClanData_HelpRequests;
			// If the data is not of the expected class, the null-conditional call yields null and
			// the command finishes normally.
			ClanHelpRequest_Party request = clanData?.getRequestByGid(UserProxy.Gid, 1) as ClanHelpRequest_Party;
			// For example, an item count of 3 with 3 helpers qualifies, while 2 helpers does not.
			if (request != null && request.item.count <= request.helpersCount)
			{
				_handleRequest = injector.GetInstance<ComParty_HandleClanRequest>();
				_handleRequest.request = request;
				// This command completes with whatever the child's Out signal dispatches.
				_handleRequest.Out.addOnce(_execute_complete);
				_handleRequest.execute();
			}
			else
			{
				_execute_complete();
			}
		}

		public override void reset()
		{
			base.reset();
			_com?.reset();
			_com = null;
			_handleRequest?.reset();
			_handleRequest = null;
		}
	}
}
