/*
 * Sends a subscription request for the gid. On reply it picks the active module, or else the first
 * one, tags it with the gid, replaces any entry under that gid and dispatches StateChanged.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.model.balancer;
using Brirerix.model.proxy;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Subscribes to another user's balancer and stores it in the proxy under that user's gid.
	/// </summary>
	public class CmdBalancerAddSubscribe : Command {
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerProxy Proxy;
		[Inject] public BalancerSignals Signals;

		private int _gid;

		public CmdBalancerAddSubscribe Init(int gid) {
			_gid = gid;
			return this;
		}

		public override void execute() {
			base.execute();
			Srv.UserAddSubscription(_gid).addOnce(onSubscribed);
		}

		private void onSubscribed(int gid, List<BalancerModel> models) {
			// A null or empty reply changes nothing and dispatches no signal.
			if (models == null || models.Count == 0) return;
			BalancerModel model = models.Find(x => x.IsActive) ?? models[0];
			model.Gid = _gid;
			Proxy.Models[_gid] = model;
			Signals.StateChanged.dispatch(_gid);
		}
	}
}
