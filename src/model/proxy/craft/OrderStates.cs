namespace Brirerix.model.proxy.craft
{
	/// <summary>
	/// Order slot states as the craft tutorials see them: Ready is an order delivered and holding
	/// its award.
	/// </summary>
	public static class OrderStates
	{
		public const int Ready = Brirerix.model.orders.OrderStates.IN_AWARD;
	}
}
