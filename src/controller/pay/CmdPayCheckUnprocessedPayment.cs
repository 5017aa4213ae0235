/*
 * Pays out every purchase left unprocessed from initialization: all items from all stored records
 * are collected into one list, added to resources and shown as one money award drop, and then the
 * stored records are cleared so the same items are not granted twice.
 */
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using Brirerix.modules.resource;
using Mivotix.Di;

namespace Brirerix.controller.pay {
	public class CmdPayCheckUnprocessedPayment : Command {
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IDropCmds DropCmds;
		[Inject] public PayProxy PayProxy;
		[Inject] public DropCallDataFactory dropCallDataFactory;

		public override void execute() {
			base.execute();

			System.Collections.Generic.List<ItemPoint> items = new System.Collections.Generic.List<ItemPoint>();

			// Items from all records go into one list, so one call to Process and one drop cover
			// everything.
			foreach (PayBoughtModel boughtModel in PayProxy.UnprocessedBought.Values)
			{
				items.AddRange(boughtModel.Items);
			}

			ResourceCmds.Process(items);
			DropCmds.Plus(dropCallDataFactory.Plus(Brirerix.controller.drop.DropPlusCallTypes.MoneyAward, items));
			PayProxy.UnprocessedBought.Clear();
		}
	}
}
