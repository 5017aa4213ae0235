/*
 * Declines the stored client invite selected by inviteId; the base class does the validation and
 * the server call.
 */
using Brirerix.modules.clan.data;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.modules.clan.com
{
	public class ComClan_DeclineInvite : ComClan_DeclineInvite_Base
	{
		public int inviteId;
		
		public ComClan_DeclineInvite() : base()
		{ }

		override protected ClanClientInvite _getInvite()
		{
			return clans.stateInfo.invites.getInvite(inviteId);
		}
	}

}
