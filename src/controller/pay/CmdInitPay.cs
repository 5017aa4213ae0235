/*
 * Sets up payments: it asks the payment bridge to initialize and, when the reply arrives, stores
 * the shop states by Uid and the unprocessed purchases by BoughtUid, announces that payments are
 * ready, and only then starts forwarding server action pushes to PayCmds.GetAction.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using Brirerix.net.bridge;
using Mivotix.Di;

namespace Brirerix.controller.pay {
	public class CmdInitPay : Command {
		[Inject] public INetBridge_Payment Srv;
		[Inject] public PayProxy PayProxy;
		[Inject] public PayCmds PayCmds;
		[Inject] public PaySignals PaySignals;

		public override void execute() {
			base.execute();

			Srv.Init()
				.addOnce(requestComplete);
		}

		private void requestComplete(List<PayShopStateModel> actions, List<PayBoughtModel> boughts) {
			if (actions != null && actions.Count > 0) {
				foreach (PayShopStateModel pAction in actions) {
					// Entries are written by key, so a repeated Uid replaces the earlier model.
					PayProxy.PayShopStateModels[pAction.Uid] = pAction;
				}
			}

			if (boughts != null && boughts.Count > 0) {
				foreach (PayBoughtModel pBought in boughts) {
					PayProxy.UnprocessedBought[pBought.BoughtUid] = pBought;
				}
			}

			PaySignals.Inited.dispatch();

			// Subscribing after Inited means action pushes are only handled once the initial
			// states are stored.
			Srv.GetAction.add(onGetAction);
		}

		private void onGetAction(int uid) {
			PayCmds.GetAction(uid);
		}
	}
}
