using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.model.balancer
{
	/// <summary>
	/// Asks the server for a new order for a balancer waiting for one and puts it in, InOrder.
	/// </summary>
	public class BalancerGetOrder : Command
	{
		[Inject] public BalancerProxy Proxy;
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerSignals BalancerSignals;
		[Inject] public IServerTime ServerTime;

		private int _gid;
		private BalancerModel _model;

		public BalancerGetOrder Init(int gid)
		{
			_gid = gid;
			return this;
		}

		public override void execute()
		{
			base.execute();
			_model = Proxy.Models.Get(_gid);
			// A locked balancer already has a request pending.
			if (_model == null || _model.Locked || !_model.IsActive || _model.State != BalancerStates.WaitOrder) return;
			_model.Locked = true;
			Srv.GetOrder(_model.Id).addOnce(onOrder);
		}

		private void onOrder(int moduleId, BalancerOrder order)
		{
			_model.Locked = false;
			if (order == null) return;
			_model.Order = order;
			_model.State = BalancerStates.InOrder;
			_model.TimestampState = ServerTime.CurrentTime;
			Proxy.GetNewOrder = true;
			BalancerSignals.GetNewOrderFlagChanged.dispatch();
			BalancerSignals.StateChanged.dispatch(_gid);
		}
	}
}
