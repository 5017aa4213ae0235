using Brirerix.model.orders;

namespace Brirerix.conditions
{
	/// <summary>
	/// orderMdlInDeclineResp[/slotId]: holds when the active order slot, or any without an id, waits after a declined order.
	/// </summary>
	public class _Cond_OrderMdlInDeclineResp : _Cond_OrderMdlActive
	{
		protected override bool check(OrderStateModel slot)
		{
			return slot.IsActive && slot.State == OrderStates.IN_RESPAWN_DECLINE;
		}
	}
}
