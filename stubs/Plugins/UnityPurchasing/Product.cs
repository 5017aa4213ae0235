// Stand-in for Unity IAP's products: their definition, store metadata and receipt.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public class ProductDefinition
	{
		public string id { get; private set; }
		public ProductType type { get; private set; }

		public ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			this.type = type;
		}
	}

	public class ProductMetadata
	{
		public string localizedPriceString;
		public string localizedDescription;
		public string isoCurrencyCode;
	}

	/// <summary>
	/// These members are writable fields here, while in Unity IAP they are properties that only the
	/// store sets.
	/// </summary>
	public class Product
	{
		public ProductDefinition definition;
		public ProductMetadata metadata = new ProductMetadata();
		public bool availableToPurchase;
		public string receipt;
	}

	public class ProductCollection
	{
		private readonly List<Product> _all = new List<Product>();

		public Product[] all
		{
			get { return _all.ToArray(); }
		}

		public void Add(Product product)
		{
			_all.Add(product);
		}

		public Product WithID(string id)
		{
			return _all.Find(p => p.definition.id == id);
		}
	}
}
