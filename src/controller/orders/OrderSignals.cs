/*
 * Shared order events, most keyed by slot id, which commands dispatch and OrderControl instances
 * filter against their own SlotId. Inited is a Promise dispatched once OrdersInit has stored the
 * slots, and NewOrderFlagChanged carries no arguments.
 */
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.orders;
using org.osflash.signals;

namespace Brirerix.controller.orders {
	public class OrderSignals {
		public Signal<int> SLOT_ACTIVATED = new Signal<int>();
		public Signal<int, int> RECEIVED_NEW_ORDER = new Signal<int, int>();
		public Signal<int, OrderModel> DECLINED = new Signal<int, OrderModel>();
		public Signal<int, OrderModel> PERFORMED = new Signal<int, OrderModel>();
		public Signal<int, List<ItemPoint>, List<ItemPoint>> AWARD_COLLECTED = new Signal<int, List<ItemPoint>, List<ItemPoint>>();
		public Signal<int, ItemPoint> SKIPPED = new Signal<int, ItemPoint>();
		public Signal<int> SLOT_STATE_CHANGE = new Signal<int>();
		public Signal<int> TIME_COMPLETE = new Signal<int>();
		public Signal<int> TIME_ACTUAL = new Signal<int>();

		public Promise Inited = new Promise();
		public Signal NewOrderFlagChanged = new Signal ();
	}
}
