using Mivotix.Di;
using Brirerix.confs;

namespace Brirerix.conditions
{
	/// <summary>
	/// useableRes/elementId: holds when the element is open to the player (its base access).
	/// </summary>
	public class _Cond_UseableRes : BaseCondition
	{
		[Inject] public ItemAccessProvider ItemAccessProvider;

		public override bool isTrue { get { return ItemAccessProvider.IsAccess(intParam(0)); } }
	}
}
