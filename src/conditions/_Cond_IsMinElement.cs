using Mivotix.Di;
using Brirerix.items;
using Brirerix.model.provider;
using Brirerix.model.proxy;

namespace Brirerix.conditions
{
	/// <summary>
	/// isMinElement/groupId/elementId: holds when the player has no more of the element than of
	/// the scarcest element of the group.
	/// </summary>
	public class _Cond_IsMinElement : BaseCondition
	{
		[Inject] public ResourceProxy ResourceProxy;
		[Inject] public ResourceProxyProvider ResourceProxyProvider;

		public override bool isTrue
		{
			get { return ResourceProxy.RealStore.GetCount(ItemUtils.element(intParam(1))) <= ResourceProxyProvider.GetMinItemCountByGroup(intParam(0)); }
		}
	}
}
