using Mivotix.Di;
using Brirerix.model.orders;
using Brirerix.model.proxy;

namespace Brirerix.conditions
{
	/// <summary>
	/// orderMdlIsActive[/slotId]: holds when the order slot, or without an id any slot, is
	/// active. The orderMdlIn* conditions add the slot's state to the check.
	/// </summary>
	public class _Cond_OrderMdlActive : BaseCondition
	{
		[Inject] public OrdersProxy OrdersProxy;

		public override bool isTrue
		{
			get
			{
				if (_params.Length > 0)
				{
					OrderStateModel slot = OrdersProxy.GetSlot(intParam(0));
					return slot != null && check(slot);
				}
				foreach (OrderStateModel slot in OrdersProxy.Slots.Values)
					if (slot != null && check(slot)) return true;
				return false;
			}
		}

		protected virtual bool check(OrderStateModel slot)
		{
			return slot.IsActive;
		}
	}
}
