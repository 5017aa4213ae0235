/*
 * Starts the purchase of one good from one payment shop. It returns silently when the shop state
 * is missing or locked, and throws when the good id is not in the shop. A good that is already
 * locked only shows a fly message at the given world UI position; otherwise the transaction state
 * is set to 0, the good is locked, and a buy command for the good's type is created, injected,
 * initialized and run.
 */
using System;
using Glib.utils.commands;
using Brirerix.model.proxy;
using Brirerix.model.proxy.localizeText;
using Brirerix.model.proxy.payment;
using UnityEngine;
using Mivotix.Di;

namespace Brirerix.controller.pay {
	public class CmdPayBuy : Command {
		[Inject] public PayProxy PayProxy;
		[Inject] public IInjector Injector;
		[Inject] public FlyMessageCmds FlyMessageCmds;
		[Inject] public PaySignals PaySignals;


		public int PaymentUid;
		public int GoodId;
		private PayShopStateModel _stateModel;
		private PayShopInfo _info;
		private Vector3 _flyMessageWorldUiPosition;

		public ICommand Init(int paymentUid, int goodId, Vector3 flyMessageWorldUIPosition) {
			_flyMessageWorldUiPosition = flyMessageWorldUIPosition;
			PaymentUid = paymentUid;
			GoodId = goodId;
			return this;
		}

		public override void execute() {
			base.execute();

			_stateModel = PayProxy.GetPayShopStateModel(PaymentUid);
			_info = PayProxy.GetPayShopInfo(PaymentUid);
			if (_stateModel == null)
				return;

			// A locked shop state ends the purchase without any message.
			if (_stateModel.IsLocked)
				return;

			PayGoodInfoBase goodInfo = _info.GetGood(GoodId);
			if (goodInfo == null)
				throw new Exception("CmdPay_BuyGood:: good(" + GoodId + " not found in " + PaymentUid);

			if (PayProxy.IsGoodLocked(goodInfo)) {
				FlyMessageCmds.FlyMessage(new TextData {TextLink = "FlyMessage.GoodLocked"}, _flyMessageWorldUiPosition);
			} else {
				// 0 is sent as the new transaction state before the good is locked.
				PaySignals.PaymentTransactionStateChanged.dispatch(PaymentUid, 0);

				// Locking here happens before the typed command runs; CmdPayBuyBase.execute calls
				// LockGood again for the social and virtual commands.
				PayProxy.LockGood(goodInfo);

				ICommand cmd = null;
				if (cmd == null) {
					// Type 0 uses the social command, type 1 the virtual-currency command and type
					// 2 the Google Play initialization command; each is built with new, so
					// injection and Init are done by hand.
					switch (goodInfo.Type) {
						case 0:
							cmd = new CmdPayBuySocial();
							Injector.InjectInto(cmd);
							(cmd as CmdPayBuySocial).Init(PaymentUid, GoodId);
							break;
						case 1:
							cmd = new CmdPayBuyVirtual();
							Injector.InjectInto(cmd);
							(cmd as CmdPayBuyVirtual).Init(PaymentUid, GoodId);
							break;
						case 2:
							cmd = new CmdPayInitBuyGoogleApps();
							Injector.InjectInto(cmd);
							(cmd as CmdPayInitBuyGoogleApps).Init(PaymentUid, GoodId);
							break;
					}
				}

				cmd.execute();
			}
		}
	}
}
