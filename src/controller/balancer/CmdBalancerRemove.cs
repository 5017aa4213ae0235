/*
 * Command that removes one balancer model from the proxy by gid. Init stores the gid and returns
 * the command so the two calls can be chained.
 */
using Mivotix.Di;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.balancer;

namespace Brirerix.controller.balancer {
	public class CmdBalancerRemove : ICommand {
		[Inject]
		public Brirerix.model.proxy.BalancerProxy Proxy;

		private int _gid;

		public CmdBalancerRemove() { }

		public CmdBalancerRemove Init(int gid) {
			_gid = gid;
			return this;
		}

		public void execute() {
			BalancerModel balancer = Proxy.Models.Get(_gid);
			// A gid with no model does nothing.
			if (balancer != null) {
				Proxy.Models.Remove(_gid);
			}
		}
	}
}
