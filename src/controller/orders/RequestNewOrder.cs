using Glib.utils.commands;
using Brirerix.model.orders;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.orders {
	/// <summary>
	/// Asks the server for an order for a slot waiting for one, state 0, and puts it into the slot,
	/// state 1.
	/// </summary>
	public class RequestNewOrder : Command {
		[Inject]
		public INetBridge_Orders srv;
		[Inject]
		public OrdersProxy proxy;
		[Inject]
		public OrderSignals orderSignals;
		[Inject]
		public IServerTime ServerTime;

		private int _slotId;
		private OrderStateModel _data;

		public RequestNewOrder Init(int slotId) {
			_slotId = slotId;
			return this;
		}

		public override void execute() {
			base.execute();
			_data = proxy.GetSlot(_slotId);
			// A locked slot already has a request pending.
			if (_data == null || _data.IsLocked.Value || !_data.IsActive || _data.State != OrderStates.WAIT_ORDER) return;

			_data.IsLocked.SetValue(this, true);
			srv.GetOrder(_slotId).addOnce(_onOrder);
		}

		private void _onOrder(OrderModel order) {
			_data.IsLocked.SetValue(this, false);
			if (order == null) return;

			_data.Order = order;
			_data.State = OrderStates.IN_ORDER;
			_data.TimestampState = ServerTime.CurrentTime;
			orderSignals.SLOT_STATE_CHANGE.dispatch(_slotId);
			orderSignals.RECEIVED_NEW_ORDER.dispatch(_slotId, order.Uid);
		}
	}
}
