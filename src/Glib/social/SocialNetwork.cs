/*
 * Integer network ids; PublishMng maps ids 1 through 5 to publishers.
 */
namespace Glib.social
{
	public class SocialNetwork
	{
		public const int VK = 1;

		public const int MM = 2;

		public const int OK = 3;

		public const int FB = 4;

		public const int EXE = 5;

		public const int BG = 7;
	}
}
