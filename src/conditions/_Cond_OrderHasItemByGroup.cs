using Mivotix.Di;
using Brirerix.items;
using Brirerix.model.items;
using Brirerix.model.orders;
using Brirerix.model.provider;
using Brirerix.model.proxy;

namespace Brirerix.conditions
{
	/// <summary>
	/// order_hasItemByGroup/groupId: holds when an order of an active slot needs an item of the group.
	/// </summary>
	public class _Cond_OrderHasItemByGroup : BaseCondition
	{
		[Inject] public OrdersProxy OrdersProxy;
		[Inject] public IItemInfoProvider ItemInfoProvider;

		public override bool isTrue
		{
			get
			{
				foreach (OrderStateModel slot in OrdersProxy.Slots.Values)
				{
					if (slot == null || !slot.IsActive || !slot.HasOrder || slot.Order.Needs == null) continue;
					foreach (ItemPoint need in slot.Order.Needs)
					{
						ItemInfo info = ItemInfoProvider.getInfo(need);
						if (info != null && info.HasGroupId(intParam(0))) return true;
					}
				}
				return false;
			}
		}
	}
}
