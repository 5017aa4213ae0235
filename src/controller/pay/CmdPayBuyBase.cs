/*
 * Base for buy commands that keeps the good locked while a purchase is in progress. execute is
 * sealed: it loads the shop state, locks the good and calls _execute, and a subclass finishes
 * through _decline, which only unlocks, or _accept, which unlocks, adds the items to resources,
 * records one bought unit and dispatches ItemBought. Init must run first, because every property
 * works from the stored payment and good ids.
 */
using System.Collections.Generic;
using Glib.utils.commands;
using Brirerix.controller.drop;
using Brirerix.controller.storage;
using Brirerix.items;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using Brirerix.modules.resource;
using Mivotix.Di;

namespace Brirerix.controller.pay {
	public class CmdPayBuyBase : Command {
		[Inject] public PayProxy PayProxy;
		[Inject] public IResourceCmds ResourceCmds;
		[Inject] public IDropCmds DropCmds;
		[Inject] public PaySignals PaySignals;

		private PayShopStateModel _stateModel;
		private int _paymentUid;
		private int _goodId;

		public int PaymentUid
		{
			get { return _paymentUid; }
		}

		public int GoodId
		{
			get { return _goodId; }
		}

		public int BoughtUid
		{
			// Combines the payment and good ids into the single id used for bought records and the
			// ItemBought signal.
			get { return PayUtils.BoughtUid(PaymentUid, GoodId); }
		}

		public PayGoodInfoBase GoodInfo
		{
			// Looked up again on every access instead of cached.
			get { return PayProxy.GetPayShopInfo(PaymentUid).GetGood(GoodId, true); }
		}

		public CmdPayBuyBase Init(int paymentUid, int goodId) {
			_paymentUid = paymentUid;
			_goodId = goodId;
			return this;
		}

		public sealed override void execute() {
			base.execute();

			_stateModel = PayProxy.GetPayShopStateModel(PaymentUid);
			PayProxy.LockGood(GoodInfo);
			_execute();
		}

		/// <summary>
		/// The base does nothing, so a subclass that does not override it leaves the good locked
		/// and neither _accept nor _decline runs.
		/// </summary>
		protected virtual void _execute() {
		}

		protected virtual void _decline() {
			PayProxy.UnlockGood(GoodInfo);
		}

		protected virtual void _accept(List<ItemPoint> items) {
			PayProxy.UnlockGood(GoodInfo);
			ResourceCmds.Process(items);
			// Each accepted purchase adds a count of 1 for this good to the shop state.
			_stateModel.AddBought(new PayBoughtItem { GoodId = GoodId, Count = 1 });
			PaySignals.ItemBought.dispatch(BoughtUid);
		}
	}
}
