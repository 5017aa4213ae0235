/*
 * Takes a balancer from InOrder to WaitAward in two steps. execute locks the model while the
 * start-handle request is pending. The reply unlocks it, stamps the state time with server time,
 * and dispatches the order-complete signal before StateChanged.
 */
using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.balancer;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Hands a fully loaded order to the server; the balancer then waits for its award, WaitAward.
	/// </summary>
	public class BalancerCompleteOrder : Command {
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerProxy Proxy;
		[Inject] public BalancerSignals Signals;
		[Inject] public IServerTime ServerTime;

		private int _gid;
		private BalancerModel _model;

		public BalancerCompleteOrder Init(int gid) {
			_gid = gid;
			return this;
		}

		public override void execute() {
			base.execute();
			_model = Proxy.Models.Get(_gid);
			// Every slot must be loaded. A locked model already has a request pending, so a second
			// call is ignored.
			if (_model == null || _model.Locked || _model.State != BalancerStates.InOrder || !_model.AllSlotsLoaded) return;
			_model.Locked = true;
			Srv.StartHandle(_model.Id).addOnce(onHandle);
		}

		private void onHandle(int moduleId) {
			_model.Locked = false;
			_model.State = BalancerStates.WaitAward;
			_model.TimestampState = ServerTime.CurrentTime;
			Signals.BALANCER_ORDER_COMPLETE.dispatch(_gid, _model.Id);
			Signals.StateChanged.dispatch(_gid);
		}
	}
}
