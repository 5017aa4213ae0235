namespace Brirerix.modules.clan.data
{
	/// <summary>
	/// One news item of a clan, seen from the clan's side; gid is the player concerned.
	/// </summary>
	public class ClanNews
	{
		public int newsId;
		public int gid;
		public int type;
		public int timestamp;
	}
}
