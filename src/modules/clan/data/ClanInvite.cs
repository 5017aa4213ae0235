namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// One invite of a clan, seen from the clan's side; gid is the player concerned.
	/// </summary>
	public class ClanInvite
	{
		public int inviteId;
		public int gid;
		public int timestamp;
	}
}
