using Brirerix.model.orders;

namespace Brirerix.controller.orders {
	public static class OrderStatus {
		/// <summary>
		/// The order is done and its award items wait to be collected.
		/// </summary>
		public const int AwaitItems = OrderStates.IN_AWARD;
	}
}
