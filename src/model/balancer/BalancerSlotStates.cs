/*
 * Slot state codes are static fields, not constants: WAIT_LOAD defaults to 0 and LOADED is 10.
 */
namespace Brirerix.model.balancer
{
	public class BalancerSlotStates
	{
		public static int WAIT_LOAD;
		public static int LOADED = 10;
	}
}
