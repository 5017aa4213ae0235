using Brirerix.model.balancer;

namespace Brirerix.conditions
{
	/// <summary>
	/// balancerInAward: holds when the player's active balancer holds an award to collect.
	/// </summary>
	public class _Cond_BalancerInAward : _Cond_BalancerActive
	{
		protected override bool check(BalancerModel model)
		{
			return model.State == BalancerStates.InAward;
		}
	}
}
