
/*
 * Plain record of one received clan invite: clan, invite id and timestamp.
 */
namespace Brirerix.modules.clan.data
{
	public class ClanClientInvite
	{

		public int clanId;
		public int inviteId;
		public int timestamp;

		public ClanClientInvite()
		{
		}
	}
}
