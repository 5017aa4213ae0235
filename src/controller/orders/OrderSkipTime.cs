using Glib.utils.commands;
using Brirerix.controller.app;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.orders;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;
using UnityEngine;

namespace Brirerix.controller.orders {
	/// <summary>
	/// Pays to end a slot's respawn wait, state 2; the price follows the time left. On success the
	/// slot waits for a new order, state 0.
	/// </summary>
	public class OrderSkipTime : Command {
		[Inject]
		public INetBridge_Orders srv;
		[Inject]
		public OrdersProxy proxy;
		[Inject]
		public OrderSignals orderSignals;
		[Inject]
		public IServerTime ServerTime;
		[Inject]
		public ISkipProvider SkipProvider;
		[Inject]
		public IResourceCmds ResourceCmds;
		[Inject]
		public IDropCmds DropCmds;
		[Inject]
		public ILockCmds LockCmds;

		private int _slotId;
		private RectTransform _dropPosition;
		private OrderStateModel _data;
		private int _lockId;

		public OrderSkipTime Init(int slotId, RectTransform dropPosition) {
			_slotId = slotId;
			_dropPosition = dropPosition;
			return this;
		}

		public override void execute() {
			base.execute();
			if (!canSkip()) return;
			ResourceCmds.CheckAndBuy(getCost(), NERTypes.ORDERS, _skip);
		}

		private bool canSkip() {
			_data = proxy.GetSlot(_slotId);
			return _data != null && !_data.IsLocked.Value && _data.State == OrderStates.IN_RESPAWN_DECLINE;
		}

		private ItemPoint getCost() {
			return SkipProvider.GetSkipCost((int)_data.GetLeftTime(ServerTime.CurrentTime), _data.SkipId);
		}

		private void _skip() {
			// Checked again: the purchase dialog may end after the slot has changed.
			if (!canSkip()) return;
			_data.IsLocked.SetValue(this, true);
			_lockId = LockCmds.Lock();
			srv.SkipTime(_slotId, getCost()).addOnce(_onSkip);
		}

		private void _onSkip(int time, ItemPoint cost) {
			LockCmds.Unlock(_lockId);
			_data.IsLocked.SetValue(this, false);
			// Time left means the skip was refused; the timer is set to the server's value.
			if (time > 0) {
				_data.TimestampState = ServerTime.CurrentTime - _data.Time + time;
				orderSignals.TIME_ACTUAL.dispatch(_slotId);
				return;
			}
			ResourceCmds.Process(cost, true, true);
			DropCmds.Minus(cost.toVector(), _dropPosition);
			_data.State = OrderStates.WAIT_ORDER;
			_data.TimestampState = ServerTime.CurrentTime;
			orderSignals.SKIPPED.dispatch(_slotId, cost);
			orderSignals.SLOT_STATE_CHANGE.dispatch(_slotId);
		}
	}
}
