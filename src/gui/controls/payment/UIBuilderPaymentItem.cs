/*
 * Renderer factory for payment lists: every int item gets a new UiPaymentItemRenderer.
 */
using Brirerix.gui.core;

namespace Brirerix.gui.controls.payment
{
	public class UIBuilderPaymentItem : IUIBuilder<int>
	{
		public UiMediator<int> Build(int data)
		{
			return new UiPaymentItemRenderer();
		}
	}
}
