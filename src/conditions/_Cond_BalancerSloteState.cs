using Brirerix.model.balancer;

namespace Brirerix.conditions
{
	/// <summary>
	/// balancerSlotState/slotIndex/state: holds when the slot of the balancer's order is in the
	/// state (BalancerSlotStates: 0 waits for loading, 10 loaded).
	/// </summary>
	public class _Cond_BalancerSloteState : _Cond_BalancerActive
	{
		protected override bool check(BalancerModel model)
		{
			int index = intParam(0, -1);
			return model.Order != null && index >= 0 && index < model.Order.Slots.Count && model.Order.Slots[index].State == intParam(1);
		}
	}
}
