using Brirerix.model.orders;

namespace Brirerix.conditions
{
	/// <summary>
	/// orderMdlInOrder[/slotId]: holds when the active order slot, or any without an id, holds an order to perform.
	/// </summary>
	public class _Cond_OrderMdlInOrder : _Cond_OrderMdlActive
	{
		protected override bool check(OrderStateModel slot)
		{
			return slot.IsActive && slot.State == OrderStates.IN_ORDER;
		}
	}
}
