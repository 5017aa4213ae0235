
/*
 * Integer codes for notice categories. NoticeData.uid is type * 10000 + targetId, so CLAN (5) with
 * target 12 gives uid 50012.
 */
namespace Brirerix.modules.notice
{
	public class NoticeType
	{
		public const int					LEVEL											= 0;
		public const int					SHOP											= 1;
		public const int					QUEST											= 2;
		public const int					ACADEMY											= 3;
		public const int					REP												= 4;
		public const int					CLAN											= 5;
		public const int					CHAT											= 6;
	}
}
