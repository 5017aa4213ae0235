/*
 * Builds a fresh UiOrderNeedItemRenderer on each call, passing on the UseCount setting.
 */
using Brirerix.gui.core;
using Brirerix.items;

namespace Brirerix.gui.controls.orders
{
	public class UiBuilderOrderNeedItem : IUIBuilder<ItemPoint>
	{
		public bool UseCount = true;
		
		public UiMediator<ItemPoint> Build(ItemPoint data )
		{
			return new UiOrderNeedItemRenderer{ UseCount = UseCount };
		}
	}
}
