using System.Collections.Generic;
using Brirerix.controller.pay;
using Brirerix.model.proxy;
using Brirerix.model.proxy.payment;
using Mivotix.Di;
using UnityEngine;
using UnityEngine.Purchasing;

namespace Brirerix.utils
{
	/// <summary>
	/// The game's wrapper of Unity IAP: registers the store goods of the pay config, keeps their
	/// store prices in PayProxy, and hands each bought receipt to the server validation; the
	/// purchase stays pending in the store until ConfirmPendigPurchase.
	/// </summary>
	public class Purchaser : MonoBehaviour, IStoreListener
	{
		/// <summary>
		/// When off, a bought receipt is not sent for validation: the purchase is closed in the store
		/// and nothing is credited.
		/// </summary>
		public bool PaymentValidation = true;

		private IInjector _injector;
		private PayProxy _payProxy;
		private IStoreController _controller;
		private bool _starting;

		public bool IsInitialized
		{
			get { return _controller != null; }
		}

		public void InitializePurchasing(IInjector injector)
		{
			_injector = injector;
			_payProxy = injector.GetInstance<PayProxy>();
			if (IsInitialized) return;

			// The store goods are those of every pay file of the sales config: all are loaded,
			// and the store starts once the last one is.
			injector.GetInstance<PaySignals>().PayInfoLoaded.add(payInfoLoaded);
			foreach (int uid in new List<int>(_payProxy.PayMap.Keys))
				injector.GetInstance<PayCmds>().LoadPayInfo(uid);
			payInfoLoaded(0);
		}

		private void payInfoLoaded(int uid)
		{
			if (_starting) return;
			foreach (int payUid in _payProxy.PayMap.Keys)
				if (_payProxy.GetPayShopInfo(payUid, false) == null) return;
			_starting = true;
			_injector.GetInstance<PaySignals>().PayInfoLoaded.remove(payInfoLoaded);

			var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
			foreach (PayShopInfo shop in _payProxy.PayShopInfos.Values)
			{
				foreach (PayGoodInfoBase good in shop.Goods)
				{
					var google = good as PayGoodInfoGoogle;
					if (google != null && !string.IsNullOrEmpty(google.GoogleId))
						builder.AddProduct(google.GoogleId, ProductType.Consumable);
				}
			}
			UnityPurchasing.Initialize(this, builder);
		}

		public void BuyConsumable(string productId)
		{
			Product product = getProduct(productId);
			if (product != null && product.availableToPurchase)
				_controller.InitiatePurchase(product);
			else
				decline(productId);
		}

		public void ConfirmPendigPurchase(string productId)
		{
			Product product = getProduct(productId);
			if (product != null) _controller.ConfirmPendingPurchase(product);
		}

		public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
		{
			_controller = controller;
			foreach (Product product in controller.products.all)
			{
				_payProxy.PayGoogleStoreItemInfos[product.definition.id] = new PayGoogleStoreItemInfo
				{
					GoogleId = product.definition.id,
					ItemCost = product.metadata.localizedPriceString,
					ItemDescription = product.metadata.localizedDescription,
					ItemCurrency = product.metadata.isoCurrencyCode
				};
			}
			_payProxy.IapIsActive = true;
			_injector.GetInstance<PaySignals>().IapActivate.dispatch();
		}

		public void OnInitializeFailed(InitializationFailureReason error)
		{
			_payProxy.IapIsActive = false;
			_payProxy.IapInitError = error;
		}

		public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
		{
			Product product = args.purchasedProduct;
			if (!PaymentValidation)
			{
				_payProxy.UnlockGood(product.definition.id);
				return PurchaseProcessingResult.Complete;
			}
			_injector.GetInstance<CmdPayValidateGooglePay>().Init(product.receipt).execute();
			return PurchaseProcessingResult.Pending;
		}

		public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
		{
			decline(product.definition.id);
		}

		private Product getProduct(string productId)
		{
			return IsInitialized ? _controller.products.WithID(productId) : null;
		}

		private void decline(string productId)
		{
			_injector.GetInstance<CmdPayDeclineGooglePay>().Init(productId).execute();
		}
	}
}
