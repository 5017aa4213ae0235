/*
 * Lets the player help another member's party request by paying one unit of the requested item.
 * After loading ClanData_HelpRequests it applies the same request checks as the academy help and
 * refuses while heart awards are uncollected. It then runs CheckAndBuy on the single-unit cost and
 * sends HelpRequestsSetPartyRequest only on acceptance. A successful reply processes the item, any
 * hearts and the extra award list.
 */
using Glib.utils.commands;
using Brirerix.items;
using Brirerix.controller.storage;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.userData;
using System.Collections.Generic;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_HandleHelpRequestParty : ComClanIsClanned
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
		private ClanHelpRequest_Base _request;

		public ComClan_HandleHelpRequestParty() : base()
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
			_request = (data == null) ? null : data.getRequest(requestId);
			// A request is rejected if it is missing or sent by the player. It is also rejected if
			// it is at its helper limit (helpersCount has reached item.count), is no longer
			// NONE_ACCEPTED, or was already helped by this player.
			if (_request == null || _request.senderGid == UserProxy.Gid
				|| _request.helpersCount >= _request.item.count
				|| _request.state != ClanHelpRequest_Base.NONE_ACCEPTED
				|| _request.isHelper(UserProxy.Gid))
			{
				_execute_complete(OUT_ERROR);
				return;
			}

			if(clans.stateInfo.hearts.awards != null)
			{
				_execute_complete(OUT_ERROR);
				return;
			}

			List<ItemPoint> costs = new List<ItemPoint>();
			// The cost is one unit of the requested item, the same amount processed in _complete.
			costs.Add(_request.item.cloneItem(1));

			ResourceCmds.CheckAndBuy(costs, NERTypes.CLAN_PARTY_REQUEST, _accept, _cancel);
		}

		private void _cancel()
		{
			// Declining the purchase ends the command with OUT_ERROR and makes no server call.
			_execute_complete(OUT_ERROR);
		}

		private void _accept()
		{
			srv.HelpRequestsSetPartyRequest(requestId).addOnce(_complete);
		}

		private void _complete(bool isAccess, int heart, List<ItemPoint> awards)
		{
			if(in_proccess == false)
				return;

			this.isAccess = isAccess;
			if(isAccess)
			{
				ItemPoint item = _request.item.cloneItem(1);
				this.ResourceCmds.Process(item, true);
				ItemPoint costPoint = new ItemPoint(0, item.id, 1);

				// Hearts are credited only when their count is above zero; the awards list is
				// passed to Process as returned.
				award = ItemUtils.element(ItemsTypes.HEART, heart);
				if (award != null && award.count > 0)
				{
					ResourceCmds.Process(award, false);
				}
				ResourceCmds.Process(awards, false);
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
