// Stand-in for Unity IAP (UnityEngine.Purchasing), with only what IAPScreen calls. Purchases go to
// UnityPurchasing.store, and this stand-in's own store answers every purchase unpaid.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable
	}

	public enum PurchaseFailureReason
	{
		PaymentDeclined,
		ProductUnavailable
	}

	public enum PurchaseProcessingResult
	{
		Complete
	}

	public sealed class ProductDefinition
	{
		public readonly string id;
		public readonly ProductType type;

		public ProductDefinition(string id, ProductType type)
		{
			this.id = id;
			this.type = type;
		}
	}

	public sealed class ProductMetadata
	{
		public readonly decimal localizedPrice;
		public readonly string isoCurrencyCode;

		public ProductMetadata(decimal localizedPrice, string isoCurrencyCode)
		{
			this.localizedPrice = localizedPrice;
			this.isoCurrencyCode = isoCurrencyCode;
		}
	}

	public sealed class Product
	{
		public readonly ProductDefinition definition;
		public readonly ProductMetadata metadata;

		public Product(ProductDefinition definition, ProductMetadata metadata)
		{
			this.definition = definition;
			this.metadata = metadata;
		}
	}

	public sealed class PurchaseEventArgs
	{
		public readonly Product purchasedProduct;

		public PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}
	}

	public interface IExtensionProvider
	{
	}

	public interface IStoreController
	{
		void InitiatePurchase(string productId);
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);

		void OnInitializeFailed(InitializationFailureReason error);

		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);

		void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
	}

	/// <summary>
	/// The store that takes the payment: the price paid for the product, or null when unpaid.
	/// </summary>
	public interface IStore
	{
		ProductMetadata Purchase(string productId);
	}

	public sealed class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public sealed class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type)
		{
			products.Add(new ProductDefinition(id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		sealed class UnpaidStore : IStore
		{
			public ProductMetadata Purchase(string productId)
			{
				return null;
			}
		}

		sealed class StoreController : IStoreController
		{
			internal IStoreListener listener;
			internal List<ProductDefinition> products;

			public void InitiatePurchase(string productId)
			{
				ProductDefinition definition = products.FirstOrDefault(product => product.id == productId);
				ProductMetadata paid = definition != null ? store.Purchase(productId) : null;
				Console.WriteLine("[billing] " + productId + (paid != null ? ": paid " + paid.localizedPrice + " " + paid.isoCurrencyCode : ": unpaid"));
				if (paid != null)
				{
					listener.ProcessPurchase(new PurchaseEventArgs(new Product(definition, paid)));
				}
				else
				{
					listener.OnPurchaseFailed(new Product(definition ?? new ProductDefinition(productId, ProductType.Consumable), null), definition != null ? PurchaseFailureReason.PaymentDeclined : PurchaseFailureReason.ProductUnavailable);
				}
			}
		}

		/// <summary>
		/// Unity IAP has no such field; a host can replace it so that purchases are paid, and Reset
		/// puts the unpaid store back.
		/// </summary>
		public static IStore store = new UnpaidStore();

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			Console.WriteLine("[billing] store ready: " + string.Join(", ", builder.products.Select(product => product.id)));
			// Success is reported at once with null extensions and no store contacted, whereas
			// Unity IAP answers asynchronously after the store replies and passes a real extension
			// provider.
			listener.OnInitialized(new StoreController { listener = listener, products = builder.products }, null);
		}

		internal static void Reset()
		{
			store = new UnpaidStore();
		}
	}
}
