/*
 * Declines the active order of an unlocked slot in state 1. The slot is updated locally first: the
 * order is cleared, a new respawn wait is taken from OrdersProxy, and state 2 starts from now.
 * Then the server is told, with its reply handed to ServerSynchronizer, and the slot's hero choice
 * is deleted.
 */
using Glib.utils.commands;
using Brirerix.model.orders;
using Brirerix.model.proxy;
using Brirerix.net.bridge;
using Brirerix.net;
using Brirerix.modules.profileOptions;
using Brirerix.controller.serverSynchronizer;
using Mivotix.Di;

namespace Brirerix.controller.orders {
	
	public class OrderDecline : Command {
		[Inject]
		public INetBridge_Orders srv;
		[Inject]
		public OrderSignals orderSignals;
		[Inject]
		public OrdersProxy proxy;
		[Inject]
		public ProfileOptions opt;
		[Inject]
		public IServerTime ServerTime;
		[Inject]
		public ServerSynchronizer ServerSynchronizer;


		OrderStateModel _data;

		private int _slotId;

		public OrderDecline Init(int slotId) {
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

			if (_data?.Order != null && _data.State == 1)
			{
				var model = _data.Order;
				_data.Order = null;
				// RESPAWN TIMEOUT
				_data.Time = proxy.GetTime();
				_data.SkipId = proxy.SkipId;
				_data.State = 2;
				_data.TimestampState = ServerTime.CurrentTime;

				srv.DeclineOrder(_slotId).addOnce(ServerSynchronizer.OrderDecline(_slotId, _data.Time, _data.SkipId));

				orderSignals.SLOT_STATE_CHANGE.dispatch(_slotId);
				opt.order_heroes.deleteValue(_slotId);
				// DECLINED carries the removed order, kept in model before the slot was cleared.
				orderSignals.DECLINED.dispatch(_data.Id, model);
			}
		}

	}
}
