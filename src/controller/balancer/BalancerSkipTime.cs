/*
 * Skips the RespWaitNewOrder wait in two passes. execute prices the skip from the time remaining
 * and the model's skip id, and starts a purchase. The purchase callback, skip, checks again, locks
 * the model, takes a LockCmds lock and sends a price to the server. The reply releases both locks,
 * spends the returned cost, moves the state to WaitOrder, and dispatches TimeChanged then
 * StateChanged.
 */
using Glib.utils;
using Glib.utils.commands;
using Brirerix.controller.app;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.balancer;
using Brirerix.model.provider;
using Brirerix.model.proxy;
using Brirerix.modules.resource;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Pays to end the wait for a new order; the price follows the time left. On success the
	/// balancer waits for an order, WaitOrder.
	/// </summary>
	public class BalancerSkipTime : Command {
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerProxy Proxy;
		[Inject] public BalancerSignals Signals;
		[Inject] public ISkipProvider SkipProvider;
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IDropCmds DropCmds;
		[Inject] public ILockCmds LockCmds;
		[Inject] public IServerTime ServerTime;

		private int _gid;
		private BalancerModel _model;
		private int _lockId;

		public BalancerSkipTime Init(int gid) {
			_gid = gid;
			return this;
		}

		public override void execute() {
			base.execute();
			if (!canSkip()) return;
			ResourceCmds.CheckAndBuy(getCost(), NERTypes.BALANCER_SKIP_TIME, skip);
		}

		private bool canSkip() {
			_model = Proxy.Models.Get(_gid);
			return _model != null && !_model.Locked && _model.State == BalancerStates.RespWaitNewOrder;
		}

		private ItemPoint getCost() {
			// Called once for the purchase and again when sending, so the server gets the price
			// for the time left at sending, which can differ from the price that was bought.
			return SkipProvider.GetSkipCost(_model.TimeRemain(ServerTime.CurrentTime), _model.SkipId);
		}

		private void skip() {
			// Checked again: the purchase may end after the wait is over.
			if (!canSkip()) return;
			_model.Locked = true;
			_lockId = LockCmds.Lock();
			Srv.SkipTime(_model.Id, getCost()).addOnce(onSkip);
		}

		private void onSkip(int moduleId, ItemPoint cost) {
			LockCmds.Unlock(_lockId);
			_model.Locked = false;
			// The cost returned by the server is what is spent, not the one computed locally.
			ResourceCmds.Process(cost, true, true);
			DropCmds.Minus(cost.toVector());
			_model.State = BalancerStates.WaitOrder;
			_model.TimestampState = ServerTime.CurrentTime;
			Signals.TimeChanged.dispatch(_gid);
			Signals.StateChanged.dispatch(_gid);
		}
	}
}
