using Mivotix.Di;
using Brirerix.items;
using Brirerix.model.provider;

namespace Brirerix.conditions
{
	/// <summary>
	/// storageUpgradeElement/elementId: holds when the next upgrade of some storage costs the element.
	/// </summary>
	public class _Cond_StorageUpgradeElement : BaseCondition
	{
		[Inject] public StorageProxyProvider StorageProxyProvider;

		public override bool isTrue { get { return StorageProxyProvider.GetStorageIdByUpgradeItem(ItemUtils.element(intParam(0))) != -1; } }
	}
}
