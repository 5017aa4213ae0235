/*
 * Activates one order slot. An active slot is left alone; a slot whose info has no trigger is
 * requested at once; otherwise the request waits for the trigger. The _requested flag lets only
 * one request go out per command. Success creates the slot model if it is missing, marks it active
 * in WAIT_ORDER with both timestamps set, and dispatches SLOT_ACTIVATED.
 */
using Glib.utils.commands;
using Brirerix.catalystEvent;
using Brirerix.model.orders;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.orders {
	/// <summary>
	/// Waits for the activation trigger of an inactive slot, then asks the server to activate it;
	/// a slot without a trigger is activated at once.
	/// </summary>
	public class OrderSlotActivateHandle : Command {
		[Inject]
		public INetBridge_Orders srv;
		[Inject]
		public OrdersProxy proxy;
		[Inject]
		public OrderSignals orderSignals;
		[Inject]
		public GameEventsMng events;
		[Inject]
		public IServerTime ServerTime;

		private int _slotId;
		private TriggerHandler _trigger;
		private bool _requested;

		public OrderSlotActivateHandle Init(int slotId) {
			_slotId = slotId;
			return this;
		}

		public override void execute() {
			base.execute();
			OrderStateModel data = proxy.GetSlot(_slotId);
			// A missing slot model counts as inactive, so the activation goes ahead.
			if (data != null && data.IsActive) return;

			OrdersModuleInfo info = proxy.GetSlotInfo(_slotId);
			if (info == null || info.activate == null) {
				_activate();
				return;
			}
			_trigger = events.triggerHandler_byInfo(info.activate);
			_trigger.add(_activate);
			_trigger.listen();
		}

		private void _activate() {
			if (_requested) return;
			_requested = true;
			if (_trigger != null) _trigger.destroy();
			_trigger = null;
			srv.ControlActivate(_slotId).addOnce(_onActivated);
		}

		private void _onActivated(bool success) {
			// A refused activation keeps the slot as it is; the trigger is already destroyed, so
			// this command does not re-arm it.
			if (!success) return;
			OrderStateModel data = proxy.GetSlot(_slotId);
			if (data == null) {
				data = new OrderStateModel { Id = _slotId };
				proxy.Slots[_slotId] = data;
			}
			// An already active slot keeps its state and timestamps, and no signal is sent.
			if (data.IsActive) return;
			data.IsActive = true;
			data.State = OrderStates.WAIT_ORDER;
			data.TimestampActivate = ServerTime.CurrentTime;
			data.TimestampState = ServerTime.CurrentTime;
			orderSignals.SLOT_ACTIVATED.dispatch(_slotId);
		}
	}
}
