namespace Brirerix.model.orders
{
	/// <summary>
	/// OrderStates under the names of the order UI and tutorials: an order taken and waiting to be
	/// performed is in progress; IS_AWARD and InAward hold an award.
	/// </summary>
	public static class OrderState
	{
		public const int INPROGRESS = OrderStates.IN_ORDER;
		public const int WAIT_PERFORM = OrderStates.IN_ORDER;
		public const int IS_AWARD = OrderStates.IN_AWARD;
		public const int InAward = OrderStates.IN_AWARD;
	}
}
