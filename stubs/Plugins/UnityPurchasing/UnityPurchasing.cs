// Stand-in for Unity IAP's store set-up and its store. The store knows the products the game registers, with no prices;
// it declines every purchase (unpaid), so nothing is ever paid or credited.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public enum PurchaseProcessingResult
	{
		Complete,
		Pending
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ProductUnavailable,
		UserCancelled,
		PaymentDeclined,
		Unknown
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		public readonly List<ProductDefinition> Products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			Products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var products = new ProductCollection();
			foreach (ProductDefinition definition in builder.Products)
				products.Add(new Product { definition = definition, availableToPurchase = true });
			if (products.all.Length == 0)
				listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
			else
				listener.OnInitialized(new StoreController(listener, products), new ExtensionProvider());
		}
	}

	public class ExtensionProvider : IExtensionProvider
	{
	}

	// The store: a purchase is never paid, so the listener hears that it failed as declined.
	public class StoreController : IStoreController
	{
		private readonly IStoreListener _listener;

		public ProductCollection products { get; private set; }

		public StoreController(IStoreListener listener, ProductCollection products)
		{
			_listener = listener;
			this.products = products;
		}

		public void InitiatePurchase(Product product)
		{
			_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}

		public void ConfirmPendingPurchase(Product product)
		{
		}
	}
}
