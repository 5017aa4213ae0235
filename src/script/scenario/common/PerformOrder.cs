/*
 * Guides the player through finishing an order. This runs only when no order is in PerformNow and
 * need items are given. It finds the slot that needs those items, assigns the hero, and highlights
 * the desk until OrderWindow starts opening. After the window is fully open, it makes the slot's
 * link interactive, selects the slot, and highlights the complete button until the window closes.
 * Otherwise it completes at once.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Brirerix.controller.orders;
using Brirerix.gui;
using Brirerix.gui.controls.orders;
using Brirerix.gui.core;
using Brirerix.items;
using Brirerix.model.orders;
using Brirerix.model.proxy;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script.proccess.ui;
using Brirerix.script.v2;
using Mivotix.Di;

namespace Brirerix.script.scenario.common
{
	public class PerformOrder : AsyncProccess
	{
		[Inject]
		public ProccessBuilder b;

		[Inject]
		public OrdersProxy OrdersProxy;

		[Inject]
		public OrderCommands OrderCommands;

		[Inject]
		public UIRootMngProxy UIRootMngProxy;

		[Inject]
		public UIInteractiveSystem UIInteractive;

		private BrirerixObjectMediator _orderDesk;
		private List<ItemPoint> _orderNeedItems;
		private int _orderHeroId;
		private OrderStateModel _orderSlot;
		private string _key;

		public PerformOrder(BrirerixObjectMediator orderDesk, List<ItemPoint> orderNeedItems, int orderHeroId)
		{
			_orderNeedItems = orderNeedItems;
			_orderDesk = orderDesk;
			_orderHeroId = orderHeroId;
		}

		public override IEnumerator Execute()
		{
			// When an order is already being performed or no items were given, everything is
			// skipped, but the process still completes.
			if (OrdersProxy.GetOrderInState(OrderStates.PerformNow) == null && _orderNeedItems != null)
			{
				_orderSlot = OrdersProxy.GetSlotByNeedItems(_orderNeedItems);
				if (_orderSlot != null)
				{
					// The link key is ORDER followed by the slot id. Destroy uses the same key to
					// remove interactivity.
					_key = UILinks.ORDER + _orderSlot.Id;
					OrderCommands.SetHero(_orderSlot.Id, _orderHeroId);
					
					yield return b.Build(ObjectPickoutFacade.WaitUiStartOpen(_orderDesk, "OrderWindow"));
					yield return b.Build(new PUIRootRealOpened("OrderWindow"));
					// The cast yields null if the mediator is not a UiWindowOrders. The slot is
					// then not selected, but the flow continues.
					var window = UIRootMngProxy.GetMediator("OrderWindow") as UiWindowOrders;
					yield return b.Build(new UIChangeInteractiveByLink(true, _key));

					if (window != null)
					{
						window.Select(_orderSlot);
					}
					yield return b.Build(UIPickoutFacade.WaitUiClosed(UILinks.ORDER_COMPLETE_BTN, "OrderWindow", "PickoutClickRightTop"));
				}
			}
			Complete("complete");
		}

		protected override void destroy()
		{
			if (UIInteractive != null)
			{
				UIInteractive.RemoveInteractive(_key);
			}

			base.destroy();
		}
	}
}
