using System.Collections.Generic;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.model.balancer
{
	/// <summary>
	/// Fetches the final awards of a handed-in order; the balancer then holds them, InAward.
	/// </summary>
	public class BalancerGetAward : Command
	{
		[Inject] public BalancerProxy Proxy;
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerSignals BalancerSignals;
		[Inject] public IServerTime ServerTime;

		private int _gid;
		private BalancerModel _model;

		public BalancerGetAward Init(int gid)
		{
			_gid = gid;
			return this;
		}

		public override void execute()
		{
			base.execute();
			_model = Proxy.Models.Get(_gid);
			if (_model == null || _model.Locked || _model.State != BalancerStates.WaitAward) return;
			_model.Locked = true;
			Srv.UpdateAward(_model.Id).addOnce(onAwards);
		}

		private void onAwards(int moduleId, List<BalancerAward> awards)
		{
			_model.Locked = false;
			_model.FinalAwards.Clear();
			if (awards != null) _model.FinalAwards.AddRange(awards);
			_model.State = BalancerStates.InAward;
			_model.TimestampState = ServerTime.CurrentTime;
			BalancerSignals.StateChanged.dispatch(_gid);
		}
	}
}
