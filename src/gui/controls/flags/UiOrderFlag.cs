/*
 * Icon flag showing OrderComplete when the orders provider has an order ready to complete, and
 * OrderNew otherwise. The choice is re-evaluated on every data change.
 */
using Brirerix.objects;
using Brirerix.model.provider;
using Brirerix.gui.utils;

namespace Brirerix.gui.controls.flags
{
	public class UiOrderFlag : UiIconFlagBase<BrirerixObjectModel>
	{
		[Mivotix.Di.Inject]
		public OrdersDataProvider OrdersDataProvider;

		protected override AssetLink _getImage()
		{
			if (OrdersDataProvider.GetOrderReadyToComplete() != null)
				return AssetLinkProxy.GetLink("OrderComplete");

			return AssetLinkProxy.GetLink("OrderNew");
		}
	}
}
