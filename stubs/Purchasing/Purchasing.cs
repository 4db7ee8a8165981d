// Stand-in for Unity IAP (UnityEngine.Purchasing), a billing service: it is not rebuilt. The
// store initialises at once and answers unpaid: InitiatePurchase fails with PaymentDeclined and a
// restore finds nothing. Only a test's own call to StandInStore.CompletePurchase completes one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
	public interface IPurchasingModule { }
	public abstract class AbstractPurchasingModule : IPurchasingModule { }
}

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable = 0, NonConsumable = 1, Subscription = 2 }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
	public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
	public enum PurchaseProcessingResult { Complete = 0, Pending = 1 }

	public interface IStoreExtension { }
	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}
	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}
	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}
	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public class IDs : IEnumerable
	{
		internal readonly List<string> ids = new List<string>();
		/// <summary>
		/// The store names are ignored in this stub, so a product's storeSpecificId is the first id
		/// added, whatever store runs; Unity IAP keeps one id for each store and uses the one for
		/// the current store.
		/// </summary>
		public void Add(string id, params string[] stores) { ids.Add(id); }
		public IEnumerator GetEnumerator() => ids.GetEnumerator();
	}

	public class ProductDefinition
	{
		internal ProductDefinition(string id, string storeSpecificId) { this.id = id; this.storeSpecificId = storeSpecificId; }
		public string id { get; }
		public string storeSpecificId { get; }
	}

	public class Product
	{
		internal Product(ProductDefinition definition) { this.definition = definition; }
		public ProductDefinition definition { get; }
		/// <summary>
		/// Always true in this stub, unlike Unity IAP, where it depends on what the store reports
		/// for the product.
		/// </summary>
		public bool availableToPurchase => true;
	}

	public class ProductCollection
	{
		internal readonly List<Product> all = new List<Product>();
		public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
		public Product purchasedProduct { get; }
	}

	public class StandardPurchasingModule : AbstractPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection products = new ProductCollection();
		/// <summary>
		/// The modules are ignored in this stub, unlike Unity IAP, which configures its stores from
		/// them.
		/// </summary>
		public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();
		public ConfigurationBuilder AddProduct(string id, ProductType type) => AddProduct(id, type, null);
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			products.all.Add(new Product(new ProductDefinition(id, storeIDs?.ids.FirstOrDefault() ?? id)));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new StandInStore(listener, builder.products);
			StandInStore.stores.Add(store);
			listener.OnInitialized(store, store);
		}
	}

	/// <summary>The billing stand-in's store: every purchase is unpaid.</summary>
	public class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
	{
		internal static readonly List<StandInStore> stores = new List<StandInStore>();
		readonly IStoreListener listener;

		internal StandInStore(IStoreListener listener, ProductCollection products) { this.listener = listener; this.products = products; }

		public ProductCollection products { get; }
		public void InitiatePurchase(Product product) => listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;
		public void RestoreTransactions(Action<bool> callback) => callback(true);

		/// <summary>For a test's own call only: the store reports a paid purchase of the product whose
		/// id or store id this is, to every listener that sells it.</summary>
		public static void CompletePurchase(string productId)
		{
			foreach (StandInStore s in stores.ToArray())
				foreach (Product p in s.products.all.Where(p => p.definition.id == productId || p.definition.storeSpecificId == productId))
					s.listener.ProcessPurchase(new PurchaseEventArgs(p));
		}
	}
}
