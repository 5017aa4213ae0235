/*
 * Collects the outcome of one of the player's own clan help requests. It loads
 * ClanData_HelpRequests via ComClan_GetData and checks that request requestId exists, was sent by
 * the player and has left the NONE_ACCEPTED state. Only then does it call HelpRequestsGetRequest
 * on the server. On success the returned award is kept in award and, when not null, handed to
 * ResourceCmds.Process.
 */
using Glib.utils.commands;
using Brirerix.items;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_CollectHelpRequest : ComClanIsClanned
	{
		[Inject]
		public IInjector injector;

		[Inject]
		public INetBridge_Clans srv;

		[Inject]
		public IResourceCmds ResourceCmds;
		
		[Inject]
		public UserProxy UserProxy;                          

		public int requestId;
		public bool isAccess;
		public ItemPoint award;

		private ComClan_GetData _com;

		public ComClan_CollectHelpRequest() : base()
		{
		}

		override protected void _execute()
		{
			_com = injector.GetInstance(typeof(ComClan_GetData)) as ComClan_GetData;
			_com.clanId = clanId;
			_com.dataClass = typeof(ClanData_HelpRequests);
			_com.Out.addOnce(_onInfoInited);
			_com.execute();
		}

		private void _onInfoInited(string key)
		{
			ClanData_HelpRequests data = _com.clanData as ClanData_HelpRequests;
			ClanHelpRequest_Base request = (data == null) ? null : data.getRequest(requestId);
			// Any failed check ends with OUT_ERROR and makes no server call.
			if(request == null || request.senderGid != UserProxy.Gid || request.state == ClanHelpRequest_Base.NONE_ACCEPTED)
			{
				_execute_complete(OUT_ERROR);
			}
			else
			{
				srv.HelpRequestsGetRequest(requestId).addOnce(_complete);
			}
		}

		private void _complete(bool isAccess, ItemPoint award)
		{
			// A reply that arrives after the command was reset or has finished is ignored.
			if(in_proccess == false)
				return;

			this.isAccess = isAccess;
			if (isAccess)
			{
				this.award = award;
				if(award != null)
				{
					ResourceCmds.Process(award, false, true);
				}
				_execute_complete();
			}
			else
			{
				_execute_complete(OUT_ERROR);
			}
		}

		override public void reset()
		{
			base.reset();

			if (_com != null)
			{
				_com.reset();
			}
			_com = null;
		}
	}
}
