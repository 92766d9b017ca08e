// Engine stand-in: the billing service. It answers unpaid: products have no receipts and purchases
// fail as declined. Only test code (through the internal PaidReceipts) can make a product answer paid.
// Its answers come on the main loop in the next frame, as the service's would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Tests")]

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }
    public enum PurchaseFailureReason { PurchasingUnavailable, ExistingPurchasePending, ProductUnavailable, SignatureInvalid, UserCancelled, PaymentDeclined, DuplicateTransaction, Unknown }
    public enum PurchaseProcessingResult { Complete, Pending }

    public static class AppleAppStore { public const string Name = "AppleAppStore"; }
    public static class GooglePlay { public const string Name = "GooglePlay"; }
    public static class MacAppStore { public const string Name = "MacAppStore"; }
    public static class WinRT { public const string Name = "WinRT"; }

    public interface IPurchasingModule { }
    public interface IExtensionProvider { }

    public class StandardPurchasingModule : IPurchasingModule, IExtensionProvider
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    /// <summary>A product's id in each store.</summary>
    public class IDs : IEnumerable<KeyValuePair<string, string>>
    {
        readonly Dictionary<string, string> byStore = new Dictionary<string, string>();
        public void Add(string id, params string[] stores) { foreach (var s in stores) byStore[s] = id; }
        public IEnumerator<KeyValuePair<string, string>> GetEnumerator() => byStore.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<(string id, ProductType type)> products = new List<(string, ProductType)>();
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();
        /// <summary>
        /// The storeIDs argument is dropped, so a product keeps its one id in every store. The
        /// service would map each store name to its own id.
        /// </summary>
        public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs) { products.Add((id, type)); return this; }
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
        public ProductType type { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
        public string isoCurrencyCode { get; internal set; }
        public decimal localizedPrice { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
        public string receipt => UnityPurchasing.PaidReceipts.TryGetValue(definition.id, out string r) ? r : null;
        public bool hasReceipt => receipt != null;
    }

    public class ProductCollection
    {
        public Product[] all { get; internal set; }
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public static class UnityPurchasing
    {
        /// <summary>Receipts of the products that answer paid, by product id: test code only.</summary>
        internal static readonly Dictionary<string, string> PaidReceipts = new Dictionary<string, string>();

        /// <summary>
        /// All products get the same fixed price data, 0.99 in USD shown as "$0.99", rather than
        /// prices fetched from a store.
        /// </summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var controller = new Controller { listener = listener };
            controller.products = new ProductCollection
            {
                all = builder.products.Select(p => new Product
                {
                    definition = new ProductDefinition { id = p.id, type = p.type },
                    metadata = new ProductMetadata { localizedPrice = 0.99m, isoCurrencyCode = "USD", localizedPriceString = "$0.99" },
                }).ToArray(),
            };
            Engine.Post(() => listener.OnInitialized(controller, new StandardPurchasingModule()));
        }

        class Controller : IStoreController
        {
            public IStoreListener listener;
            public ProductCollection products { get; set; }

            public void InitiatePurchase(string productId)
            {
                Product product = products.WithID(productId);
                // ProcessPurchase's result is ignored, so answering Pending leaves nothing to
                // confirm later. With the service, a pending purchase stays open until it is
                // confirmed.
                if (product != null && product.hasReceipt) Engine.Post(() => listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product }));
                else Engine.Post(() => listener.OnPurchaseFailed(product, product == null ? PurchaseFailureReason.ProductUnavailable : PurchaseFailureReason.PaymentDeclined));
            }
        }
    }
}
