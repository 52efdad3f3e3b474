// Stand-in for Unity IAP (UnityEngine.Purchasing): configuring the products and initializing the store.
// The store itself is StandInStore.
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
    public interface IPurchasingModule
    {
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static StandardPurchasingModule s_instance;

        StandardPurchasingModule()
        {
        }

        public static StandardPurchasingModule Instance()
        {
            if (s_instance == null)
                s_instance = new StandardPurchasingModule();
            return s_instance;
        }
    }

    public enum ProductType
    {
        Consumable
    }

    public class ConfigurationBuilder
    {
        internal readonly List<Product> m_products = new List<Product>();

        ConfigurationBuilder()
        {
        }

        /// <summary>
        /// The modules are ignored in this stub; in Unity IAP they supply the stores that the built
        /// configuration is used with.
        /// </summary>
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            m_products.Add(new Product(new ProductDefinition(id)));
            return this;
        }
    }

    public class ProductDefinition
    {
        internal ProductDefinition(string id)
        {
            this.id = id;
        }

        public string id { get; }

        // The stand-in store sells every product under its general id.
        public string storeSpecificId
        {
            get { return id; }
        }
    }

    public class Product
    {
        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
        }

        public ProductDefinition definition { get; }

        /// <summary>
        /// Always true in this stub; in Unity IAP it depends on the store having returned the
        /// product during initialization.
        /// </summary>
        public bool availableToPurchase
        {
            get { return true; }
        }

        // The receipt of this product's latest purchase; null until one is paid.
        public string receipt { get; internal set; }

        public bool hasReceipt
        {
            get { return receipt != null; }
        }
    }

    public class ProductCollection
    {
        readonly List<Product> m_products;

        internal ProductCollection(List<Product> products)
        {
            m_products = products;
        }

        public Product WithID(string id)
        {
            return m_products.Find(p => p.definition.id == id);
        }
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }

        public Product purchasedProduct { get; }
    }

    public enum InitializationFailureReason
    {
    }

    public enum PurchaseFailureReason
    {
        PaymentDeclined
    }

    public enum PurchaseProcessingResult
    {
        Complete
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider
    {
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
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            // Initialization completes at once and always succeeds in this stub, while Unity IAP
            // initializes asynchronously and may call OnInitializeFailed.
            listener.OnInitialized(new StandInStore(listener, builder.m_products), new NoExtensions());
        }

        class NoExtensions : IExtensionProvider
        {
        }
    }
}
