using Mivotix.Di;
using Brirerix.model.balancer;
using Brirerix.net;

namespace Brirerix.conditions
{
	/// <summary>
	/// balancerInRespComplete: holds when the player's balancer has waited out its respawn and
	/// can take a new order.
	/// </summary>
	public class _Cond_BalancerInRespComplete : _Cond_BalancerActive
	{
		[Inject] public IServerTime ServerTime;

		protected override bool check(BalancerModel model)
		{
			return model.IsInRespawn && model.TimeRemain(ServerTime.CurrentTime) <= 0;
		}
	}
}
