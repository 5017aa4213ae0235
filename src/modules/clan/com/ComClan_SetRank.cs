/*
 * Changes another member's clan rank through the admin command chain. Validation rejects the
 * user's own gid and any rank for which the clan info has no status entry. _handle requires the
 * target's user status to be exactly 0, then loads the clan users provider. After the first data
 * update it sends UsersSetRank, but only when the target exists and its rank differs from the
 * requested one.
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
	public class ComClan_SetRank : ComClan_AdminsExecute
	{
		public int gid;
		public int rank;

		private ClanDataProvider_Users _usersProvider;

		public ComClan_SetRank()
		{
			
		}

		override protected bool _isValidate()
		{
			bool isValidate = base._isValidate();
			if(!isValidate)
				return false;

			if(this.gid == UserProxy.Gid)
				return false;

			// getStatusInfo is queried with -1 and the requested rank; a null result means the
			// rank is unknown, so the command fails early.
			if(this.clans.info.getStatusInfo(-1, this.rank) == null)
				return false;

			return true;

		}

		override protected void _handle()
		{
			// Any target status other than 0, including a missing status source, fails without
			// loading user data.
			if(this._status == null || this._status.getUserStatus(this.gid) != 0)
			{
				this._execute_complete(OUT_ERROR);
				return;
			}

			this._usersProvider = this.injector.GetInstance(typeof(ClanDataProvider_Users)) as ClanDataProvider_Users;
			this._usersProvider.clanId = this.clanId;
			this._usersProvider.init();
			// addOnce runs the rank check on the first update only; the listener is attached
			// before play so that update is not missed.
			this._usersProvider.DATA_UPDATED.addOnce(new Action(this._onUsersDataInited));
			this._usersProvider.play();
		}

		private void _onUsersDataInited()
		{
			// A target that is absent from the loaded users, or that already holds the rank, ends
			// with OUT_ERROR and no server call.
			if(this._usersProvider.getUser(this.gid) == null)
			{
				this._execute_complete(OUT_ERROR);
			}
			else if(this._usersProvider.getUser(this.gid).rank == this.rank)
			{
				this._execute_complete(OUT_ERROR);
			}
			else
			{
				this.srv.UsersSetRank(this.clanId, this.gid, this.rank).addOnce(new Action<bool>(this._complete));
			}
		}

		public override void reset()
		{
			base.reset();

			// The provider is destroyed on reset so it cannot outlive the command.
			if(this._usersProvider != null)
				this._usersProvider.destroy();

			this._usersProvider = null;
		}


	}
}
