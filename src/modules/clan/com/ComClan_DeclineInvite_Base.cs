/*
 * Declines a clan invite on the server. _isValidate fetches the invite through the overridable
 * _getInvite, which here returns the invite field, and fails on null. _execute sends the invite's
 * clan id and invite id.
 */
using Brirerix.modules.clan.data;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_DeclineInvite_Base : ComClanReady
	{
		[Inject]
		public INetBridge_Clans srv;

		public ClanClientInvite invite;
		public bool isAccess;

		public ComClan_DeclineInvite_Base() : base()
		{ }

		override protected void _execute()
		{
			srv.ClientInviteDecline(invite.clanId, invite.inviteId).addOnce(_complete);
		}

		override protected bool _isValidate()
		{
			bool isValid = base._isValidate();
			if (isValid == false)
				return false;

			invite = _getInvite();
			if (invite == null)
			{
				return false;
			}

			return true;
		}

		virtual protected ClanClientInvite _getInvite()
		{
			return invite;
		}

		private void _complete(bool isAccess)
		{
			if(in_proccess == false)
				return;

			// The invite is removed from local state whether the server accepted the decline or
			// not.
			clans.stateInfo.invites.removeInvite(invite.inviteId);
			this.isAccess = isAccess;
			if(isAccess)
			{
				_execute_complete();
			}
			else
			{
				_execute_complete(OUT_ERROR);
			}
		}
	}
}
