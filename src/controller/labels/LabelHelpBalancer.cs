/*
 * Stores a balancer gid and a slot index through Init, which returns the instance so the call can
 * be chained into execute. execute and _helpCompleted have empty bodies.
 */
using Glib.utils.commands;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.labels {
	public class LabelHelpBalancer : ICommand {
		public INetBridge_Labels Srv;

		private int _balancerGid;
		private int _slotIndex;

		public LabelHelpBalancer() {

		}

		public LabelHelpBalancer Init( int balancerGid, int slotIndex ) {
			_slotIndex = slotIndex;
			_balancerGid = balancerGid;
			return this;
		}

		public void execute() {
		}

		void _helpCompleted( int labelId ) {
			
		}
	}
}
