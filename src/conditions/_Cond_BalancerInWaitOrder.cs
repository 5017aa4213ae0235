using Brirerix.model.balancer;

namespace Brirerix.conditions
{
	/// <summary>
	/// balancerInWaitOrder: holds when the player's active balancer waits for a new order.
	/// </summary>
	public class _Cond_BalancerInWaitOrder : _Cond_BalancerActive
	{
		protected override bool check(BalancerModel model)
		{
			return model.State == BalancerStates.WaitOrder;
		}
	}
}
