/*
 * Puts the orders UI into a given mode and highlights the order desk until the "Bubble" UI root
 * starts opening. It then makes the Bubble's next button interactive and waits until that root is
 * really closed. Destroy sets the mode back to Normal and removes the button's interactivity.
 */
using Brirerix.gui;
using Brirerix.gui.core;
using Brirerix.model.proxy;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.proccess.ui;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.scenario.common
{
	public class OrderDeskToBubbleMode : AsyncProccess
	{
		[Inject]
		public ProccessBuilder b;

		[Inject]
		public UIInteractiveSystem UIInteractive;

		[Inject]
		public OrdersProxy OrdersProxy;

		private BrirerixObjectMediator _orderDesk;
		private OrdersUIMode _mode;
		
		public OrderDeskToBubbleMode(BrirerixObjectMediator orderDesk, OrdersUIMode mode)
		{
			_orderDesk = orderDesk;
			_mode = mode;
		}

		public override System.Collections.IEnumerator Execute()
		{
			// The mode is set before the pickout, so it is already in effect when the Bubble
			// opens.
			OrdersProxy.OrdersUiMode = _mode;
			
			yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(_orderDesk, "Bubble"));
			yield return b.Build(new UIChangeInteractiveByLink(true, UILinks.BUBBLE_NEXT_BTN));
			yield return b.Build(new PUIRootRealClosed("Bubble"));
			Complete("complete");
		}

		protected override void destroy()
		{
			// These guards keep destroy from throwing when the injected fields are null.
			if (OrdersProxy != null)
			{
				OrdersProxy.OrdersUiMode = OrdersUIMode.Normal;
			}
			if (UIInteractive != null)
			{
				UIInteractive.RemoveInteractive(UILinks.BUBBLE_NEXT_BTN);
			}

			base.destroy();
		}
	}
}
