/*
 * Handles the user's outgoing join requests to clans. Server callbacks record declined requests in
 * the state and run ComClan_RequestAccepted for accepted ones. On init and on every clan update,
 * if the user is in a clan, every stored request is removed through ComClan_RemoveRequest, since
 * pending requests are of no further use once the user has joined.
 */
using Mivotix.Di;
using Brirerix.modules.clan.data;
using Brirerix.net.bridge;
using Brirerix.modules.clan.com;

namespace Brirerix.modules.clan.control
{
	public class ClanClientRequestsHandler
	{
		[Inject]
		public IInjector injector;

		public ClansStateInfo stateInfo;
		public INetBridge_Clans srv;

		public ClanClientRequestsHandler()
		{
		}

		public virtual void init()
		{
			this.srv.ClientRequestAcceptedClb.add(this._requestAccepted);
			this.srv.ClientRequestDeclinedClb.add(this._requestDeclined);
			// The listener is attached before the first check, so a clan update fired during
			// startup is also handled.
			this.stateInfo.clanUpdateSgn.add(this._validate);
			this._validate();
		}


		private void _validate()
		{
			if(this.stateInfo.inClan)
			{
				System.Collections.Generic.List<ClanClientRequest> requests = this.stateInfo.requests.requestsToVector;
				foreach(ClanClientRequest request in requests)
				{
					this._removeRequest(request);
				}
			}
		}

		private void _removeRequest(ClanClientRequest request)
		{
			ComClan_RemoveRequest cmd = this.injector.GetInstance(typeof(ComClan_RemoveRequest)) as ComClan_RemoveRequest;
			cmd.requestId = request.requestId;
			cmd.execute();
		}

		private void _requestDeclined(int clanId, int requestId)
		{
			// A declined request is handed to the state's declineRequest; no command is run for
			// it.
			this.stateInfo.requests.declineRequest(requestId);
		}

		private void _requestAccepted(int clanId, int requestId)
		{
			ComClan_RequestAccepted cmd = this.injector.GetInstance(typeof(ComClan_RequestAccepted)) as ComClan_RequestAccepted;
			cmd.clanId = clanId;
			cmd.requestId = requestId;
			cmd.execute();
		}
	}
}
