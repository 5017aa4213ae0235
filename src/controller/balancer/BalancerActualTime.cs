using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.balancer;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Asks the server for the time left before a new order; at 0 the balancer waits for an order,
	/// WaitOrder, otherwise its timer is set to the server's value.
	/// </summary>
	public class BalancerActualTime : Command {
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerProxy Proxy;
		[Inject] public BalancerSignals Signals;
		[Inject] public IServerTime ServerTime;

		private int _gid;
		private BalancerModel _model;

		public BalancerActualTime Init(int gid) {
			_gid = gid;
			return this;
		}

		public override void execute() {
			base.execute();
			_model = Proxy.Models.Get(_gid);
			if (_model == null || _model.Locked || _model.State != BalancerStates.RespWaitNewOrder) return;
			_model.Locked = true;
			Srv.ActualTime(_model.Id).addOnce(onTime);
		}

		private void onTime(int moduleId, int time) {
			_model.Locked = false;
			if (time <= 0) {
				_model.State = BalancerStates.WaitOrder;
				_model.TimestampState = ServerTime.CurrentTime;
				Signals.StateChanged.dispatch(_gid);
			} else {
				// With Time 60 and 20 seconds left, the state started 40 seconds ago.
				_model.TimestampState = ServerTime.CurrentTime - _model.Time + time;
				Signals.TimeChanged.dispatch(_gid);
			}
		}
	}
}
