using Mivotix.Di;
using Brirerix.model.provider;

namespace Brirerix.conditions
{
	/// <summary>
	/// strOnMap/objectId/op/value: compares how many of the object stand on the map.
	/// </summary>
	public class _Cond_StrOnMap : BaseCondition
	{
		[Inject] public BrirerixObjectProvider BrirerixObjectProvider;

		public override bool isTrue
		{
			get { return OperatorKeys.compare(strParam(1), BrirerixObjectProvider.GetCount(intParam(0)), intParam(2)); }
		}
	}
}
