using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.model.balancer
{
	/// <summary>
	/// Asks the server for the real time left once the local respawn timer reads zero: time left
	/// corrects the timer, none ends the respawn and the balancer waits for an order.
	/// </summary>
	public class BalancerActualTime : Command
	{
		[Inject] public BalancerProxy Proxy;
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerSignals BalancerSignals;
		[Inject] public IServerTime ServerTime;

		private int _gid;
		private BalancerModel _model;

		public BalancerActualTime Init(int gid)
		{
			_gid = gid;
			return this;
		}

		public override void execute()
		{
			base.execute();
			_model = Proxy.Models.Get(_gid);
			if (_model == null || _model.Locked || !_model.IsInRespawn || _model.TimeRemain(ServerTime.CurrentTime) > 0) return;
			_model.Locked = true;
			Srv.ActualTime(_model.Id).addOnce(onTime);
		}

		private void onTime(int moduleId, int time)
		{
			_model.Locked = false;
			if (time > 0)
			{
				_model.TimestampState = ServerTime.CurrentTime - _model.Time + time;
				BalancerSignals.TimeChanged.dispatch(_gid);
				return;
			}
			_model.State = BalancerStates.WaitOrder;
			_model.TimestampState = ServerTime.CurrentTime;
			BalancerSignals.StateChanged.dispatch(_gid);
		}
	}
}
