using Brirerix.model.orders;

namespace Brirerix.conditions
{
	/// <summary>
	/// orderMdlInWait[/slotId]: holds when the active order slot, or any without an id, waits for a new order.
	/// </summary>
	public class _Cond_OrderMdlInWait : _Cond_OrderMdlActive
	{
		protected override bool check(OrderStateModel slot)
		{
			return slot.IsActive && slot.State == OrderStates.WAIT_ORDER;
		}
	}
}
