/*
 * Switches payments on: unprocessed purchases are paid out first, then HandleAction runs for every
 * known shop state, and only after that is the proxy marked active and the Activate signal sent.
 */
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using Mivotix.Di;

namespace Brirerix.controller.pay {
	public class CmdPayActivate : Command {
		[Inject] public PayProxy PayProxy;
		[Inject] public PayCmds PayCmds;
		[Inject] public PaySignals PaySignals;

		public override void execute() {
			base.execute();
			PayCmds.CheckUnprocessedPayment();
			foreach (PayShopStateModel pModel in PayProxy.PayShopStateModels.Values) {
				PayCmds.HandleAction(pModel.Uid);
			}

			PayProxy.IsActive = true;
			PaySignals.Activate.dispatch();
		}
	}
}
