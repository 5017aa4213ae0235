/*
 * Posts a clan help request for an academy item. Validation requires the ready module, clan
 * membership, a target of type 5 that the academy proxy knows and that the item access provider
 * grants under "base", and a non-zero helpsInfo.requestState. _execute registers a main-mod task,
 * loads ClanData_HelpRequests for the clan and, once the data arrives, aborts if the user already
 * has a request of kind 0. Otherwise it calls HelpRequestsSetRequest and records the outcome in
 * isAccess and requestId.
 */
using Brirerix.modules.clan.data;
using Brirerix.items;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.userData;
using Glib.utils;
using Brirerix;
using System;
using Brirerix.model.proxy;
using Brirerix.model.provider;
using Mivotix.Di;
using Brirerix.confs;
using Brirerix.modules.clan.utils;

namespace Brirerix.modules.clan.com
{
	public class ComClan_SetHelpAcademyRequest : ComClanIsClanned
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
		public AcademyProxy AcademyProxy;
		[Inject]
		public AcademyProxyProvider AcademyProxyProvider;
		[Inject]
		public Brirerix.modules.modificator.mainMod.IMainModMng mainMod;
		[Inject]
		public ItemAccessProvider ItemAccessProvider;

		public ItemPoint target;
		public bool isAccess;
		public int requestId;

		private ComClan_GetData _com;

		public ComClan_SetHelpAcademyRequest()
		{
		}

		override protected void _execute()
		{
			// reset removes the task under this same name, so the two strings must stay identical.
			this.mainMod.addTask(true, "ComClan_SetHelpAcademyRequest");
			this._com = this.injector.GetInstance(typeof(ComClan_GetData)) as ComClan_GetData;
			this._com.clanId = this.clans.stateInfo.clanId;
			this._com.dataClass = typeof(ClanData_HelpRequests);
			// The listener is attached before execute, so a loader that completes synchronously
			// still reaches _onInfoInited.
			this._com.Out.addOnce(new Action<string>(this._onInfoInited));
			this._com.execute();
		}

		override protected bool _isValidate()
		{
			bool isValidate = base._isValidate();
			if(!isValidate)
				return false;

			// Only targets of type 5 are accepted; any other type fails before the proxy lookup.
			if(this.target.type != 5)
				return false;

			if(this.AcademyProxy.GetItemInfo(this.target.id, false) == null)
				return false;

			if(!ItemAccessProvider.IsAccess(target, "base"))
				return false;

			// A requestState of 0 is the value written after a successful request, so this check
			// blocks a second request until the state changes.
			if(clans.stateInfo.helpsInfo.requestState == 0)
				return false;

			return true;

		}

		private void _onInfoInited(string key)
		{
			ClanData_HelpRequests data = this._com.clanData as ClanData_HelpRequests;
			// The loader reference is dropped before branching, so a later reset will not reset a
			// command that has already finished.
			this._com = null;
			// Missing data, or a request of kind 0 already filed by this user, ends the command
			// with OUT_ERROR without contacting the server.
			if(data == null || data.getRequestByGid(this.UserProxy.Gid, 0) != null)
			{
				this._execute_complete(OUT_ERROR);
				return;
			}

			srv.HelpRequestsSetRequest(this.clans.stateInfo.clanId, this.target).addOnce(new Action<bool, int>(this._complete));
		}

		private void _complete(bool isAccess, int requestId)
		{
			// Replies that arrive when the command is no longer in process are ignored.
			if(!this.in_proccess)
				return;

			this.isAccess = isAccess;
			this.requestId = requestId;

			if(isAccess)
			{
				// On success the request time is stamped with server time and requestState is
				// zeroed, which makes _isValidate reject further requests.
				this.clans.stateInfo.helpsInfo.requestTimestamp = this.serverTime.CurrentTime;
				this.clans.stateInfo.helpsInfo.requestState = 0;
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
			
			// Removing the task on every reset keeps the main-mod task list balanced with the
			// addTask call in _execute.
			this.mainMod.removeTask("ComClan_SetHelpAcademyRequest");
			if(this._com != null)
				this._com.reset();

			this._com = null;
		}

	}
}
