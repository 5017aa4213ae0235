using Brirerix.model.orders;

namespace Brirerix.conditions
{
	/// <summary>
	/// orderMdlInAward[/slotId]: holds when the active order slot, or any without an id, holds an award to collect.
	/// </summary>
	public class _Cond_OrderMdlInAward : _Cond_OrderMdlActive
	{
		protected override bool check(OrderStateModel slot)
		{
			return slot.IsActive && slot.State == OrderStates.IN_AWARD;
		}
	}
}
