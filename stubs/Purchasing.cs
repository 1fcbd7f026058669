// Billing stand-in for Unity Purchasing (UnityEngine.Purchasing). No store is reached: it initialises
// the listener with the products built and answers every purchase unpaid (OnPurchaseFailed). Only a
// test's own call to StandInStore.PayForTest() makes it pay; then it calls ProcessPurchase.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseProcessingResult { Complete, Pending }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum InitializationFailureReason { PurchasingUnavailable }

	public static class GooglePlay { public const string Name = "GooglePlay"; }

	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		readonly Dictionary<string, string> porTienda = new Dictionary<string, string>();
		public void Add(string id, params string[] stores) { foreach (string s in stores) porTienda[s] = id; }
		public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => porTienda.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class ProductDefinition
	{
		public string id { get; internal set; }
		public string storeSpecificId { get; internal set; }
	}

	public class Product
	{
		public ProductDefinition definition { get; internal set; }
		public bool availableToPurchase => true;
	}

	public class ProductCollection
	{
		internal readonly List<Product> lista = new List<Product>();
		public Product WithID(string id) => lista.FirstOrDefault(p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct { get; internal set; }
	}

	public interface IPurchasingModule { }
	public class StandardPurchasingModule : IPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class ConfigurationBuilder
	{
		internal readonly ProductCollection productos = new ProductCollection();
		public static ConfigurationBuilder Instance(IPurchasingModule first) => new ConfigurationBuilder();
		/// <summary>The stand-in plays the Google Play store: a product's store id is the one given for it.</summary>
		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			string tienda = storeIDs.Where(p => p.Key == GooglePlay.Name).Select(p => p.Value).FirstOrDefault() ?? id;
			productos.lista.Add(new Product { definition = new ProductDefinition { id = id, storeSpecificId = tienda } });
			return this;
		}
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension { }
	public interface IAppleExtensions : IStoreExtension { void RestoreTransactions(Action<bool> callback); }
	public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public static class UnityPurchasing
	{
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			StandInStore tienda = new StandInStore { oyente = listener, products = builder.productos };
			listener.OnInitialized(tienda, tienda);
		}
	}

	/// <summary>The stand-in store: every purchase is answered unpaid unless a test called PayForTest.</summary>
	public class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
	{
		static bool paga;
		/// <summary>For a test's own call only: from now on purchases are answered paid.</summary>
		public static void PayForTest() => paga = true;
		internal static void Limpiar() => paga = false;

		internal IStoreListener oyente;
		public ProductCollection products { get; internal set; }

		public void InitiatePurchase(Product product)
		{
			if (paga) oyente.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
			else oyente.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}

		public T GetExtension<T>() where T : IStoreExtension => (T)(object)this;
		/// <summary>Nothing was ever paid, so there is nothing to restore.</summary>
		public void RestoreTransactions(Action<bool> callback) => callback(true);
	}
}
