using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.model.balancer
{
	/// <summary>
	/// Hands in an order whose slots are all loaded; the balancer then waits for its award.
	/// </summary>
	public class BalancerCompleteOrder : Command
	{
		[Inject] public BalancerProxy Proxy;
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerSignals BalancerSignals;
		[Inject] public IServerTime ServerTime;

		private int _gid;
		private BalancerModel _model;

		public BalancerCompleteOrder Init(int gid)
		{
			_gid = gid;
			return this;
		}

		public override void execute()
		{
			base.execute();
			_model = Proxy.Models.Get(_gid);
			if (_model == null || _model.Locked || _model.State != BalancerStates.InOrder || !_model.AllSlotsLoaded) return;
			_model.Locked = true;
			Srv.StartHandle(_model.Id).addOnce(onHandled);
		}

		private void onHandled(int moduleId)
		{
			_model.Locked = false;
			_model.State = BalancerStates.WaitAward;
			_model.TimestampState = ServerTime.CurrentTime;
			BalancerSignals.BALANCER_ORDER_COMPLETE.dispatch(_gid, _model.Id);
			BalancerSignals.StateChanged.dispatch(_gid);
		}
	}
}
