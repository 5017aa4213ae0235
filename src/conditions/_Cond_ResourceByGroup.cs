using Mivotix.Di;
using Brirerix.model.provider;

namespace Brirerix.conditions
{
	/// <summary>
	/// resource_byGroup/groupId/op/value: compares the summed count of the group's elements.
	/// </summary>
	public class _Cond_ResourceByGroup : BaseCondition
	{
		[Inject] public ResourceProxyProvider ResourceProxyProvider;

		public override bool isTrue
		{
			get { return OperatorKeys.compare(strParam(1), ResourceProxyProvider.GetCountByGroup(intParam(0)), intParam(2)); }
		}
	}
}
