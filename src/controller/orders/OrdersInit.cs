/*
 * Loads order state from the server as an async command: the reply fills OrdersMng and
 * OrdersProxy, OrdersMng.InitComplete runs, Inited is dispatched, and only then is the command
 * marked complete.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.model.orders;
using Brirerix.model.proxy;
using Brirerix.net.bridge;
using Brirerix.modules;
using Mivotix.Di;

namespace Brirerix.controller.orders {
	public class OrdersInit : AsyncCommand {
		[Inject]
		public INetBridge_Orders srv;
		[Inject]
		public OrdersMng orders;
		[Inject]
		public OrdersProxy proxy;
		[Inject]
		public OrderSignals Signals;

		public override void execute()
		{
			base.execute();
			srv.Init().addOnce(_initComplete);
		}

		private void _initComplete(Dictionary<int, OrderStateModel> Slots, IAccessableInfo accessInfo, int timestampActivate)
		{
			orders.Info = accessInfo;
			proxy.Slots = Slots;
			orders.Trigger = proxy.trigger;
			orders.InitComplete();

			Signals.Inited.dispatch();
			_execute_complete();
		}
	}
}
