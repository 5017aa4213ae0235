/*
 * Decides what tapping the orders desk does, based on OrdersProxy's UI mode. In window mode with
 * an active slot, a slot in state 4 is collected straight away through OrderCommands; otherwise
 * the orders window opens. The two bubble modes show their tutorial bubbles instead.
 */
using Glib.utils.commands;
using Brirerix.controller.bubble;
using Brirerix.gui.core;
using Brirerix.gui.utils;
using Brirerix.model.orders;
using Brirerix.model.proxy;
using Brirerix.objects.brirerixObject.view;
using Brirerix.script;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.orders {
	
	public class CmdOrderOpenDesk : ICommand {
		[Inject]
		public OrdersProxy ordersProxy;
		[Inject]
		public OrderCommands commands;
		[Inject]
		public IUIRootManager ui;
		[Inject]
		public UIDataUtils UIDataUtils;
		[Inject]
		public BubbleCmds BubbleCmds;
		[Inject]
		public MainBubbleFct MainBubbleFct;

		private BrirerixObjectMediator _mediator;

		public CmdOrderOpenDesk Init(BrirerixObjectMediator mediator)
		{
			_mediator = mediator;
			return this;
		}

		public void execute()
		{
			if (ordersProxy.OrdersUiMode == OrdersUIMode.WindowMode){
				if (ordersProxy.HasAnyActiveSlot()) {

					// State 4 is what OrderPerform sets after an order is completed, so this finds
					// a slot whose award is waiting.
					OrderStateModel m = ordersProxy.GetOrderInState(4);
					if (m != null) {
						commands.CollectAward(m.Id, _mediator);
					} else {
						UIRootData uiData = UIDataUtils.OrderWindowData();
						ui.Open(uiData);
					}

				}
			} else {
				if (ordersProxy.OrdersUiMode == OrdersUIMode.Bubble1)
				{
					BubbleCmds.ShowBubble(MainBubbleFct.OrdersDataTutorial1());

				}else if (ordersProxy.OrdersUiMode == OrdersUIMode.Bubble2)
				{
					BubbleCmds.ShowBubble(MainBubbleFct.OrdersDataTutorial2());
				}
			}
		}
	}
}
