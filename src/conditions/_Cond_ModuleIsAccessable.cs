using Mivotix.Di;
using Brirerix.model.provider;
using Brirerix.model.proxy;

namespace Brirerix.conditions
{
	/// <summary>
	/// moduleIsAccess/key: holds once the module (academy, orders or balancer) is opened to the
	/// player; other keys never hold.
	/// </summary>
	public class _Cond_ModuleIsAccessable : BaseCondition
	{
		[Inject] public AcademyProxy AcademyProxy;
		[Inject] public OrdersProxy OrdersProxy;
		[Inject] public BalancerProvider BalancerProvider;

		public override bool isTrue
		{
			get
			{
				switch (strParam(0))
				{
				case "academy":		return AcademyProxy.IsActive;
				case "orders":		return OrdersProxy.HasAnyActiveSlot();
				case "balancer":	return BalancerProvider.IsActive();
				default:			return false;
				}
			}
		}
	}
}
