/*
 * Sets a ban state for another clan member on top of the admin checks inherited from
 * ComClan_AdminsExecute. Validation rejects acting on the user's own gid. _handle refuses targets
 * whose status is 10, then loads the clan's user-state provider and waits for its first
 * DATA_UPDATED. Only a target with no existing state entry is sent to srv.SetState, whose boolean
 * reply goes to the inherited _complete.
 */
using Glib.commands;
using Glib.utils.commands;
using Brirerix.modules.clan.com;
using Brirerix.modules.clan.data;
using Brirerix.modules.clan.dataProvider;
using Brirerix.net.bridge;
using Brirerix.userData;
using Glib.utils;
using Brirerix;
using Mivotix.Di;
using System;

namespace Brirerix.modules.clan.com
{
	public class ComClan_SetBan : ComClan_AdminsExecute
	{
		public int targetGid;
		public int banState;

		private ClanDataProvider_UsersState _providerStates;

		public ComClan_SetBan()
		{
			
		}

		override protected bool _isValidate()
		{
			bool isValidate = base._isValidate();
			if(!isValidate)
				return false;

			if(this.targetGid == UserProxy.Gid)
				return false;
			
			return true;

		}


		override protected void _handle()
		{
			// A missing status source, or a target with status 10, ends the command before any
			// data is loaded.
			if(this._status == null || this._status.getUserStatus(this.targetGid) == 10)
			{
				this._execute_complete(OUT_ERROR);
				return;
			}

			this._providerStates = this.injector.GetInstance(typeof(ClanDataProvider_UsersState)) as ClanDataProvider_UsersState;
			this._providerStates.clanId = this.clans.stateInfo.clanId;
			this._providerStates.init();
			// The listener is attached before play, so an update fired during play still reaches
			// it, and addOnce limits the check to the first update.
			this._providerStates.DATA_UPDATED.addOnce(new Action(this._onStatesInited));
			this._providerStates.play();
			

		}

		private void _onStatesInited()
		{
			// An existing state entry for the target means a state is already set, so no request
			// is sent.
			if(this._providerStates.getState(this.targetGid) != null)
			{
				this._execute_complete(OUT_ERROR);
				return;
			}

			this.srv.SetState(this.clans.stateInfo.clanId, this.targetGid, this.banState).addOnce(new Action<bool>(this._complete));

		}

		/// <summary>
		/// Widens the base status check so that status 20 also passes.
		/// </summary>
		override protected bool _isValidateStatus(int status)
		{
			bool isValidate = base._isValidateStatus(status);
			if(isValidate)
				return true;

			return status == 20;

		}

		public override void reset()
		{
			base.reset();

			// Destroying the provider here releases it whether the command succeeded, failed or
			// was cut short while waiting for data.
			if(this._providerStates != null)
				this._providerStates.destroy();

			this._providerStates = null;
		}


	}
}
