/*
 * Changes another member's clan status through the admin command chain, after rejecting the user's
 * own gid. _handle needs the inherited status source. It refuses targets that are already in a
 * status transition or that already hold the requested status, and then sends StatusSet with the
 * clan id from the state info.
 */
using Glib.commands;
using Glib.utils.commands;
using Brirerix.modules.clan.com;
using Brirerix.modules.clan.data;
using Brirerix.net.bridge;
using Brirerix.userData;
using Glib.utils;
using Brirerix;
using Mivotix.Di;
using System;

namespace Brirerix.modules.clan.com
{
	public class ComClan_SetStatus : ComClan_AdminsExecute
	{
		public int targetGid;
		public int targetStatus;

		public ComClan_SetStatus()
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
			if(this._status == null)
			{
				this._execute_complete(OUT_ERROR);
				return;
			}

			// A pending transition means a change is already underway for this target, so a second
			// change is refused.
			ClanUserStatus_Transition transition = this._status.getUserTransition(this.targetGid);
			if(transition != null)
			{
				this._execute_complete(OUT_ERROR);
				return;
			}

			// Requesting the status the target already has is treated as an error, not as a no-op
			// success.
			if(this._status.getUserStatus(this.targetGid) == this.targetStatus)
			{
				this._execute_complete(OUT_ERROR);
				return;
			}

			this.srv.StatusSet(this.clans.stateInfo.clanId, this.targetGid, this.targetStatus).addOnce(new Action<bool>(this._complete));
		}



	}
}
