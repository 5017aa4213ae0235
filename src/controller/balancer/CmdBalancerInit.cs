using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.model.balancer;
using Brirerix.model.proxy;
using Brirerix.net.bridge;
using Brirerix.userData;
using Mivotix.Di;

namespace Brirerix.controller.balancer {
	/// <summary>
	/// Loads the user's balancer into the proxy under the user's gid, and keeps the balancers of
	/// subscribed users up to date from the server's updates.
	/// </summary>
	public class CmdBalancerInit : Command {
		[Inject] public INetBridge_Balancer Srv;
		[Inject] public BalancerProxy Proxy;
		[Inject] public BalancerSignals Signals;
		[Inject] public UserProxy UserProxy;

		public override void execute() {
			base.execute();
			Srv.UserBalancerUpdated.add(onUserUpdated);
			Srv.Init().addOnce(onInit);
		}

		private void onInit(List<BalancerModel> models) {
			if (models != null && models.Count > 0) {
				// The active module is the user's balancer; the first one stands in until one is.
				BalancerModel model = models.Find(x => x.IsActive) ?? models[0];
				model.Gid = UserProxy.Gid;
				Proxy.Models[model.Gid] = model;
			}
			Signals.Inited.dispatch();
		}

		private void onUserUpdated(int gid, BalancerModel model) {
			// Only balancers of other users that are subscribed to are replaced.
			if (gid == UserProxy.Gid || !Proxy.Models.ContainsKey(gid)) return;
			model.Gid = gid;
			Proxy.Models[gid] = model;
			Signals.StateChanged.dispatch(gid);
		}
	}
}
