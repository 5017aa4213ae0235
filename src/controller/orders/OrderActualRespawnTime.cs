/*
 * Asks the server for the remaining respawn time of a slot in state 2 and updates the slot from
 * the reply. The slot is locked while the request is pending, so a second call for it returns
 * early.
 */
using Glib.utils.commands;
using Brirerix.model.orders;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.orders {
	public class OrderActualRespawnTime : Command {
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

		public OrderActualRespawnTime Init(int slotId) {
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

			if (_data != null && _data.State == 2)
			{
				_data.IsLocked.SetValue(this, true);
				srv.ActualTime(_slotId).addOnce(_onActualTime);
			}
		}

		private void _onActualTime(int time) {
			_data.IsLocked.SetValue(this, false);
			if (time <= 0)
			{
				// A non-positive time means the wait is over: the slot returns to state 0 from
				// now, and both signals fire.
				_data.State = 0;
				_data.TimestampState = ServerTime.CurrentTime;
				orderSignals.TIME_COMPLETE.dispatch(_slotId);
				orderSignals.SLOT_STATE_CHANGE.dispatch(_slotId);
			} else {
				// Shifts the state start back by the elapsed time; example: Time 600 and 100
				// seconds left at now 5000 give TimestampState 4500.
				_data.TimestampState = ServerTime.CurrentTime - _data.Time + time;
				orderSignals.TIME_ACTUAL.dispatch(_slotId);
			}
		}
	}
}
