using Mivotix.Di;
using Brirerix.items;
using Brirerix.model.orders;
using Brirerix.model.proxy;

namespace Brirerix.conditions
{
	/// <summary>
	/// order_hasItemById/elementId: holds when an order of an active slot needs the element.
	/// </summary>
	public class _Cond_OrderHasItemById : BaseCondition
	{
		[Inject] public OrdersProxy OrdersProxy;

		public override bool isTrue
		{
			get
			{
				foreach (OrderStateModel slot in OrdersProxy.Slots.Values)
				{
					if (slot == null || !slot.IsActive || !slot.HasOrder || slot.Order.Needs == null) continue;
					foreach (ItemPoint need in slot.Order.Needs)
						if (need.id == intParam(0)) return true;
				}
				return false;
			}
		}
	}
}
