using Mivotix.Di;
using Brirerix.items;
using Brirerix.model.proxy;

namespace Brirerix.conditions
{
	/// <summary>
	/// resource/elementId/op/value: compares the count of an element the player has.
	/// </summary>
	public class _Cond_Resource : BaseCondition
	{
		[Inject] public ResourceProxy ResourceProxy;

		public override bool isTrue
		{
			get { return OperatorKeys.compare(strParam(1), ResourceProxy.RealStore.GetCount(ItemUtils.element(intParam(0))), intParam(2)); }
		}
	}
}
