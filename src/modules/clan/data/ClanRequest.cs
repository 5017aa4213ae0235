namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// One join request of a clan, seen from the clan's side; gid is the player concerned.
	/// </summary>
	public class ClanRequest
	{
		public int requestId;
		public int gid;
		public int timestamp;
	}
}
