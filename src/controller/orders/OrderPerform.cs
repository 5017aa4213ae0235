/*
 * Completes the order in an unlocked slot in state 1. ResourceCmds.CheckAndBuy receives
 * _performOrder as its continuation, which may run later. There the slot is checked again before
 * the needs are spent, the server is told, and the slot moves to state 4, ready for
 * OrderCollectAward.
 */
using Glib.utils.commands;
using Brirerix.model.orders;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.net.bridge;
using Brirerix.controller.storage;
using Mivotix.Di;

namespace Brirerix.controller.orders {

	public class OrderPerform : Command {

		[Inject]
		public OrdersProxy proxy;
		[Inject]
		public IResourceCmds ResourceCmds;
		[Inject]
		public INetBridge_Orders srv;
		[Inject]
		public OrderSignals orderSignals;
		
		private int _slotId;
		private int _lockId;
		private OrderStateModel _data;

		public OrderPerform Init(int slotId) {
			_slotId = slotId;
			return this;
		}

		public override void execute() {
			base.execute();
			_data = proxy.GetSlot(_slotId);
			if (_data == null || _data.IsLocked.Value)
			{
				return;
			}

			if(_data?.Order != null && _data.State == 1) {
				ResourceCmds.CheckAndBuy(_data.Order.Needs, NERTypes.ORDERS, _performOrder);
			}
		}
		
		private void _performOrder()
		{
			// The slot can change while CheckAndBuy waits, so the lock, the order and state 1 are
			// checked again.
			if(_data.IsLocked.Value || _data.Order == null || _data.State != 1)
			{
				return;
			}

			ResourceCmds.Process(_data.Order.Needs, true, true);
			srv.CompleteOrder(_slotId);
			onPerformOrder();
		}
		
		private void onPerformOrder () {
			_data.State = 4;
			orderSignals.SLOT_STATE_CHANGE.dispatch(_slotId);
			orderSignals.PERFORMED.dispatch(_slotId, _data.Order);
		}
	}
}
