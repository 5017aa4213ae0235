using Mivotix.Di;
using Brirerix.model.provider;

namespace Brirerix.conditions
{
	/// <summary>
	/// storageCapacityDelta/storageId/op/value: compares the free space left in the storage.
	/// </summary>
	public class _Cond_StorageCapacityDelta : BaseCondition
	{
		[Inject] public StorageProxyProvider StorageProxyProvider;

		public override bool isTrue
		{
			get { return OperatorKeys.compare(strParam(1), StorageProxyProvider.FreeSpace(intParam(0)), intParam(2)); }
		}
	}
}
