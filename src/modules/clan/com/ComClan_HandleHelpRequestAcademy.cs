/*
 * Lets the player answer another member's help request, either for free or by paying with the
 * requested item. It loads ClanData_HelpRequests and rejects a request that is missing, the
 * player's own, no longer NONE_ACCEPTED, fully helped or already helped by this player. It also
 * refuses while heart awards wait to be collected, when free helps are used up, or when a paid
 * help lacks the item. HelpRequestsHelpRequest then decides; on success the item is processed for
 * a paid help, the help counter rises and the returned hearts are credited.
 */
using Glib.utils.commands;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.data.helpRequest;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_HandleHelpRequestAcademy : ComClanIsClanned
	{
		[Inject]
		public IInjector injector;
		[Inject]
		public INetBridge_Clans srv;
		[Inject]
		public ResourceProxy resource;
		[Inject]
		public IResourceCmds ResourceCmds;
		[Inject]
		public UserProxy UserProxy;

		public int requestId;
		/// <summary>
		/// Compared against ACCEPT_FREE and ACCEPT_DIAMOND; both the pre-checks and the item
		/// handling in _complete depend on it.
		/// </summary>
		public int type;
		public bool isAccess;
		public ItemPoint award;
		
		private ComClan_GetData _com;
		private ClanHelpRequest_Base _request;

		public ComClan_HandleHelpRequestAcademy() : base()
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
			if (_request == null || _request.senderGid == UserProxy.Gid
				|| _request.state != ClanHelpRequest_Base.NONE_ACCEPTED
				|| _request.helpersCount >= _request.item.count
				|| _request.isHelper(UserProxy.Gid))
			{
				_execute_complete(OUT_ERROR);
				return;
			}

			// A non-null hearts.awards blocks helping until ComClan_HeartsGetAwards collects the
			// awards and clears the field.
			if(clans.stateInfo.hearts.awards != null)
			{
				_execute_complete(OUT_ERROR);
				return;
			}

			// Example: with freeHelps 3 and helpsCount 3 a free help is refused; with helpsCount 2
			// it passes, and _complete raises the count to 3.
			if (type == ClanHelpRequest_Base.ACCEPT_FREE && clans.info.freeHelps <= clans.stateInfo.helpsInfo.helpsCount)
			{
				_execute_complete(OUT_ERROR);
				return;
			}

			// A paid help needs at least one unit of the requested item in the real store.
			if (type == ClanHelpRequest_Base.ACCEPT_DIAMOND && resource.RealStore.GetCount(_request.item) < 1)
			{
				_execute_complete(OUT_ERROR);
				return;
			}

			srv.HelpRequestsHelpRequest(requestId, type).addOnce(_complete);
		}

		private void _complete(bool isAccess, int heart)
		{
			if(in_proccess == false)
				return;

			this.isAccess = isAccess;
			if(isAccess)
			{
				switch(type)
				{
					case ClanHelpRequest_Base.ACCEPT_DIAMOND:
						// One unit of the requested item is processed, matching the single unit
						// checked before the server call.
						ItemPoint item = _request.item.cloneItem(1);
						this.ResourceCmds.Process(item, true);
						ItemPoint costPoint = new ItemPoint(0, item.id, 1);
						break;
				}

				clans.stateInfo.helpsInfo.helpsCount++;

				// The server's heart count becomes a HEART item; a count of zero is not processed.
				award = ItemUtils.element(ItemsTypes.HEART, heart);
				if (award != null && award.count > 0)
				{
					ResourceCmds.Process(award, false);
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
