/*
 * Command that asks the balancer server bridge to end the user's subscription for one gid, which
 * the chainable Init sets before execute runs.
 */
using Mivotix.Di;
using Glib.utils;
using Glib.utils.commands;
using Brirerix.net.bridge;

namespace Brirerix.controller.balancer {
	public class CmdBalancerRemoveSubscribe : ICommand {
		[Inject]
		public INetBridge_Balancer Srv;

		private int _gid;

		public CmdBalancerRemoveSubscribe() { }

		public CmdBalancerRemoveSubscribe Init(int gid) {
			_gid = gid;
			return this;
		}

		public void execute() {
			Srv.UserRemoveSubscription(_gid);
		}
	}
}
