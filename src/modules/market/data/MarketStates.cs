/*
 * Market state codes: 0 UNDEFINED, 1 IN_RESP.
 */
namespace Brirerix.modules.market.data
{
	public class MarketStates
	{
		public const int UNDEFINED = 0;
		public const int IN_RESP = 1;
	}
}
