using Mivotix.Di;
using Brirerix.model.balancer;
using Brirerix.model.provider;

namespace Brirerix.conditions
{
	/// <summary>
	/// balancerIsActive: holds when the player's balancer is active. The balancerIn* conditions
	/// add its state to the check.
	/// </summary>
	public class _Cond_BalancerActive : BaseCondition
	{
		[Inject] public BalancerProvider BalancerProvider;

		public override bool isTrue
		{
			get
			{
				BalancerModel model = BalancerProvider.GetUserBalancer();
				return model != null && model.IsActive && check(model);
			}
		}

		protected virtual bool check(BalancerModel model)
		{
			return true;
		}
	}
}
