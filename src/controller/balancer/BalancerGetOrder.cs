using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.balancer;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Asks the server for a new order for a balancer waiting for one and puts it in, InOrder.
	/// </summary>
	public class BalancerGetOrder : Command {
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerProxy Proxy;
		[Inject] public BalancerSignals Signals;
		[Inject] public UserProxy UserProxy;
		[Inject] public IServerTime ServerTime;

		private int _gid;
		private BalancerModel _model;

		public BalancerGetOrder Init(int gid) {
			_gid = gid;
			return this;
		}

		public override void execute() {
			base.execute();
			_model = Proxy.Models.Get(_gid);
			// A locked model has a request pending.
			if (_model == null || _model.Locked || _model.State != BalancerStates.WaitOrder) return;
			_model.Locked = true;
			Srv.GetOrder(_model.Id).addOnce(onOrder);
		}

		private void onOrder(int moduleId, BalancerOrder order) {
			_model.Locked = false;
			if (order == null) return;
			_model.Order = order;
			_model.State = BalancerStates.InOrder;
			_model.TimestampState = ServerTime.CurrentTime;
			if (_gid == UserProxy.Gid) {
				Proxy.GetNewOrder = true;
				Signals.GetNewOrderFlagChanged.dispatch();
			}
			Signals.StateChanged.dispatch(_gid);
		}
	}
}
