// Stand-in for Unity IAP (UnityEngine.Purchasing): it initialises with the products the game
// registers and answers every purchase unpaid through OnPurchaseFailed. Nothing here pays.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IStoreListener
    {
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public bool availableToPurchase { get; internal set; }
    }

    public class ProductCollection
    {
        public Product[] all { get; internal set; }
        public Product WithID(string id) { return all.FirstOrDefault(p => p.definition.id == id); }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; private set; }
    }

    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly List<KeyValuePair<string, string>> ids = new List<KeyValuePair<string, string>>();
        public void Add(string id, params string[] stores) { foreach (var s in stores) ids.Add(new KeyValuePair<string, string>(s, id)); }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() { return ids.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    public class GooglePlay
    {
        public const string Name = "GooglePlay";
    }

    public interface IPurchasingModule { }
    public abstract class AbstractPurchasingModule : IPurchasingModule { }
    public class StandardPurchasingModule : AbstractPurchasingModule
    {
        public static StandardPurchasingModule Instance() { return new StandardPurchasingModule(); }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> products = new List<Product>();
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) { return new ConfigurationBuilder(); }
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
        {
            // Every product is marked available at once, and its type and store IDs are ignored,
            // whereas in Unity IAP availability comes from the store's product data after
            // initialisation.
            products.Add(new Product { definition = new ProductDefinition { id = id }, availableToPurchase = true });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        class Store : IStoreController, IExtensionProvider
        {
            internal IStoreListener listener;
            public ProductCollection products { get; internal set; }
            // 課金はできない：どの購入も支払われずに終わる
            public void InitiatePurchase(Product product) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable); }
        }

        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Initialisation completes synchronously inside this call and never reports failure,
            // whereas Unity IAP initialises asynchronously and can call OnInitializeFailed.
            var store = new Store { listener = listener, products = new ProductCollection { all = builder.products.ToArray() } };
            listener.OnInitialized(store, store);
        }
    }
}
