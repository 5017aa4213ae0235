using Mivotix.Di;
using Brirerix.model.proxy;

namespace Brirerix.conditions
{
	/// <summary>
	/// reputation/op/value: compares the player's reputation, the count of its currency element.
	/// </summary>
	public class _Cond_Reputation : BaseCondition
	{
		[Inject] public ResourceProxy ResourceProxy;

		public override bool isTrue
		{
			get { return OperatorKeys.compare(strParam(0), ResourceProxy.RealStore.GetCount(ReputationProxy.CURRENCY), intParam(1)); }
		}

		public int getMin() { return OperatorKeys.min(strParam(0), intParam(1)); }

		public int getMax() { return OperatorKeys.max(strParam(0), intParam(1)); }
	}
}
