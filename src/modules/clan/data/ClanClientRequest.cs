
/*
 * Plain record of one clan join request: clan, request id and timestamp.
 */
namespace Brirerix.modules.clan.data
{
	public class ClanClientRequest
	{
		public int clanId;

		public int requestId;
		public int timestamp;

		public ClanClientRequest()
		{
		}
	}
}
