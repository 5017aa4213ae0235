/*
 * Buys a good with in-game currency. The good must be a PayGoodInfoVirtual, or an exception is
 * thrown. ResourceCmds.CheckAndBuy checks the cost; on success a main-mod task is added and Pay1
 * is sent to the server, and the items in the reply are accepted, shown as a money award drop, and
 * the cost is taken and shown as a minus drop. The same task key is built in three places and must
 * match, or removeTask will not find the task.
 */
using System;
using System.Collections.Generic;
using Brirerix.items;
using Brirerix.model.proxy.payment;
using Brirerix.net.bridge;
using Mivotix.Di;
using Brirerix.modules.modificator.mainMod;
using Brirerix.controller.drop;
using Brirerix.controller.storage;

namespace Brirerix.controller.pay {
	class CmdPayBuyVirtual : CmdPayBuyBase {
		[Inject] public IMainModMng MainModMng;
		[Inject] public DropCallDataFactory dropCallDataFactory;
		[Inject] public INetBridge_Payment Srv;

		private PayGoodInfoVirtual _goodInfo;

		public CmdPayBuyVirtual()
		{
		}

		protected override void _execute() {
			base._execute();

			_goodInfo = PayProxy.GetPayShopInfo(PaymentUid).GetGood(GoodId, true) as PayGoodInfoVirtual;
			if (_goodInfo == null)
				throw new ArgumentException("_goodInfo is not PayGoodInfoVirtual! PaymentUid=" + PaymentUid + " GoodId=" + GoodId);

			ResourceCmds.CheckAndBuy(_goodInfo.Cost, NERTypes.PAYMENT_VIRTUAL,
				checkAccept,
				checkDecline);
		}

		private void checkDecline() {
			_decline();
		}

		private void checkAccept() {
			// The task stays open until _accept or _decline removes it under the same key.
			MainModMng.addTask(true, "CmdPayBuyVirtual." + PaymentUid + "." + GoodId);
			// The server is told which purchase is meant through the combined bought id.
			Srv.Pay1(PayUtils.BoughtUid(PaymentUid, GoodId))
				.addOnce(requestComplete);
		}

		private void requestComplete(List<ItemPoint> items) {
			_accept(items);
		}

		protected override void _decline() {
			base._decline();
			MainModMng.removeTask("CmdPayBuyVirtual." + PaymentUid + "." + GoodId);
		}

		protected override void _accept(List<ItemPoint> items)
		{
			base._accept(items);
			DropCmds.Plus(dropCallDataFactory.Plus(Brirerix.controller.drop.DropPlusCallTypes.MoneyAward, items));
			MainModMng.removeTask("CmdPayBuyVirtual." + PaymentUid + "." + GoodId);

			// The cost is only charged after the server reply, in this same step that grants the
			// items.
			ResourceCmds.Process(_goodInfo.Cost, true);
			DropCmds.Minus(ItemUtils.toVector(_goodInfo.Cost));
		}
	}
}
