/*
 * Watches one order slot, identified by SlotId, and moves it through its states. Init subscribes
 * to the slot signals and checks the state at once, and each relevant signal for this slot
 * triggers a recheck. An inactive slot goes to activation handling, state 2 runs a countdown on
 * GlobalTimerControl that ends in an ActualTime request, and state 0 requests a new order. Destroy
 * drops the timer and the subscriptions.
 */
using Brirerix.model.orders;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.utils;
using Glib.utils.commands;
using Brirerix.items;
using Mivotix.Di;

namespace Brirerix.controller.orders {
	
	public class OrderControl {
		[Inject]
		public GlobalTimerControl time;
		[Inject]
		public OrderCommands commands;
		[Inject]
		public OrderSignals orderSignals;
		[Inject]
		public OrdersProxy proxy;
		[Inject]
		public IServerTime ServerTime;

		/// <summary>
		/// Must be set before Init, since Init checks the slot right away and every handler filters
		/// on it.
		/// </summary>
		public int SlotId;

		private OrderStateModel _data;
		private TimeProps timeProps;
		private Brirerix.catalystEvent.TriggerHandler _activateHandler;

		public void Init() {
			orderSignals.TIME_COMPLETE.add(onOrderTimeComplete);
			orderSignals.TIME_ACTUAL.add(onOrderTimeActual);
			orderSignals.SLOT_STATE_CHANGE.add(onOrderStateChanged);
			orderSignals.SLOT_ACTIVATED.add(onOrderActivated);

			checkState();
		}

		public void Destroy() {
			if (timeProps != null) time.Remove(timeProps);
			orderSignals.TIME_COMPLETE.remove(onOrderTimeComplete);
			orderSignals.TIME_ACTUAL.remove(onOrderTimeActual);
			orderSignals.SLOT_ACTIVATED.remove(onOrderActivated);
			orderSignals.SLOT_STATE_CHANGE.remove(onOrderStateChanged);
		}

		private void onOrderStateChanged(int slotId) {
			if (slotId != SlotId) return;

			checkState();
		}

		private void onOrderActivated(int slotId) {
			if (slotId != SlotId) return;

			checkState();
		}

		private void checkState() {
			_data = proxy.GetSlot(SlotId);
			if (_data != null && _data.IsActive) {
				if (_data.State == 2) {
					// Each check in state 2 removes the previous timer before adding a new one, so
					// only one is registered.
					if (timeProps != null) time.Remove(timeProps);
					timeProps = new TimeProps {
						Callback = respawnTimeComplete,
						LeftSeconds = _data.GetLeftTime(ServerTime.CurrentTime)
					};
					time.Add(timeProps);
				} else {
					if(timeProps != null) time.Remove(timeProps);
					if (_data.State == 0) commands.RequestNewOrder(SlotId);
				}
			} else {
				commands.HandleActivateSlot(SlotId);
			}
		}

		private void onOrderSkipped(int slotId, ItemPoint cost) {
			if (slotId != SlotId) return;
			
			checkState();
		}

		private void onOrderTimeActual(int slotId) {
			if (slotId != SlotId) return;
			
			checkState();
		}

		private void onOrderTimeComplete(int slotId) {
			if (slotId != SlotId) return;
			
			checkState();
		}
		
		/// <summary>
		/// The local countdown only triggers a server check; OrderActualRespawnTime decides whether
		/// the slot leaves state 2 and fires TIME_COMPLETE or TIME_ACTUAL, both of which lead back
		/// to checkState.
		/// </summary>
		private void respawnTimeComplete() {
			commands.ActualTime(SlotId);
		}
	}
}
