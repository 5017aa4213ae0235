/*
 * Moves a balancer from WaitAward to InAward. execute locks the model and asks the server for the
 * awards. The reply unlocks it, stores them as the final awards, stamps the state time and
 * dispatches StateChanged.
 */
using System.Collections.Generic;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.balancer;
using Brirerix.model.proxy;
using Brirerix.net;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Fetches the final awards of a completed order; the balancer then holds them, InAward.
	/// </summary>
	public class BalancerGetAward : Command {
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerProxy Proxy;
		[Inject] public BalancerSignals Signals;
		[Inject] public IServerTime ServerTime;

		private int _gid;
		private BalancerModel _model;

		public BalancerGetAward Init(int gid) {
			_gid = gid;
			return this;
		}

		public override void execute() {
			base.execute();
			_model = Proxy.Models.Get(_gid);
			if (_model == null || _model.Locked || _model.State != BalancerStates.WaitAward) return;
			_model.Locked = true;
			Srv.UpdateAward(_model.Id).addOnce(onAwards);
		}

		private void onAwards(int moduleId, List<BalancerAward> awards) {
			_model.Locked = false;
			// A null reply becomes an empty list, so FinalAwards is not left null here.
			_model.FinalAwards = awards ?? new List<BalancerAward>();
			_model.State = BalancerStates.InAward;
			_model.TimestampState = ServerTime.CurrentTime;
			Signals.StateChanged.dispatch(_gid);
		}
	}
}
