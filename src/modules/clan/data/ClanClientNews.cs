
/*
 * Plain record of one clan news item. Its type holds one of the constants below, which
 * ClanClientNewsReceiver uses to filter and trim news.
 */
namespace Brirerix.modules.clan.data
{
	public class ClanClientNews
	{
		public const int KICKED = 0;
		public const int LEAVE = 1;
		public const int JOINED = 10;
		public const int CHANGE_STATUS = 20;
		public const int REQUEST_DECLINE = 30;

		public int newsId;
		public int clanId;
		public int timestamp;
		public int type;

		public ClanClientNews()
		{
		}
	}
}
