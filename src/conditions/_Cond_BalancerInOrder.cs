using Brirerix.model.balancer;

namespace Brirerix.conditions
{
	/// <summary>
	/// balancerInOrder: holds when the player's active balancer holds an order to fill.
	/// </summary>
	public class _Cond_BalancerInOrder : _Cond_BalancerActive
	{
		protected override bool check(BalancerModel model)
		{
			return model.State == BalancerStates.InOrder;
		}
	}
}
