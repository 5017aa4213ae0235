/*
 * Slot type codes that Slot_Fct maps to slot classes.
 */
namespace Brirerix.modules.market.slots
{
	public class MarketSlotTypes
	{
		public const int SIMPLE = 0;
		public const int PAY = 1;
	}
}
