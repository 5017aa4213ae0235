using Brirerix.model.balancer;

namespace Brirerix.conditions
{
	/// <summary>
	/// balancerInWaitAward: holds when the player's active balancer waits to give its award.
	/// </summary>
	public class _Cond_BalancerInWaitAward : _Cond_BalancerActive
	{
		protected override bool check(BalancerModel model)
		{
			return model.State == BalancerStates.WaitAward;
		}
	}
}
