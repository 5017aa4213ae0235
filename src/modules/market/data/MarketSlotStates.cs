/*
 * Slot state codes for goods: 0 on sale, 1 bought.
 */
namespace Brirerix.modules.market.data
{
	public class MarketSlotStates
	{
		public const int IN_SELL = 0;
		public const int BOUGHT = 1;
	}
}
