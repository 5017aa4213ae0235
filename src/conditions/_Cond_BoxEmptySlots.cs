using Mivotix.Di;
using Brirerix.model.proxy;

namespace Brirerix.conditions
{
	/// <summary>
	/// box_emptySlots/op/value: compares the number of empty box slots.
	/// </summary>
	public class _Cond_BoxEmptySlots : BaseCondition
	{
		[Inject] public BoxProxy BoxProxy;

		public override bool isTrue { get { return OperatorKeys.compare(strParam(0), BoxProxy.EmptySlotsCount(), intParam(1)); } }
	}
}
