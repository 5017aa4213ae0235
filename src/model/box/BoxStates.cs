namespace Brirerix.model.box
{
	/// <summary>
	/// Slot states seen from the balancer: a box the balancer gave waits, closed, in the slot.
	/// </summary>
	public static class BoxStates
	{
		public const int BALANCER_HAS_PRODUCT = BoxSlotState.CLOSED;
	}
}
