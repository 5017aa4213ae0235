namespace Brirerix.model.orders
{
	/// <summary>
	/// OrderStates under the names of the order UI and tutorials: an order taken is in progress; a
	/// performed order waits with its award (WAIT_PERFORM of TutorialLevel0), as IS_AWARD and InAward.
	/// </summary>
	public static class OrderState
	{
		public const int INPROGRESS = OrderStates.IN_ORDER;
		public const int WAIT_PERFORM = OrderStates.IN_AWARD;
		public const int IS_AWARD = OrderStates.IN_AWARD;
		public const int InAward = OrderStates.IN_AWARD;
	}
}
