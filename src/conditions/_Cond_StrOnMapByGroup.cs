using Mivotix.Di;
using Brirerix.model.provider;

namespace Brirerix.conditions
{
	/// <summary>
	/// strOnMapByGroup/groupId/op/value: compares how many objects of the group stand on the map.
	/// </summary>
	public class _Cond_StrOnMapByGroup : BaseCondition
	{
		[Inject] public BrirerixObjectProvider BrirerixObjectProvider;

		public override bool isTrue
		{
			get { return OperatorKeys.compare(strParam(1), BrirerixObjectProvider.GetCountByGroup(intParam(0)), intParam(2)); }
		}
	}
}
