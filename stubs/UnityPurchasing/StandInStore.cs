// Stand-in for the app store behind Unity IAP (stand-in only, no such class in the SDK): it answers every
// purchase unpaid unless a test's own call has set Pays; a paid purchase gets a receipt issued here.
using System;
using System.Collections.Generic;
using System.Text.Json;

namespace UnityEngine.Purchasing
{
    public class StandInStore : IStoreController
    {
        // Stand-in only: set by a test's own call, never by the game, the host or a setting.
        public static bool Pays { get; set; }

        static readonly HashSet<string> s_issuedReceipts = new HashSet<string>();
        static int s_lastTransaction;

        readonly IStoreListener m_listener;
        readonly ProductCollection m_products;

        internal StandInStore(IStoreListener listener, List<Product> products)
        {
            m_listener = listener;
            m_products = new ProductCollection(products);
        }

        public ProductCollection products
        {
            get { return m_products; }
        }

        public void InitiatePurchase(Product product)
        {
            if (!Pays)
            {
                EngineHost.Out.WriteLine("[Store] " + product.definition.id + ": payment declined");
                m_listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
                return;
            }

            s_lastTransaction++;
            product.receipt = JsonSerializer.Serialize(new Dictionary<string, string>
            {
                { "Store", "StandInStore" },
                { "TransactionID", "STANDIN." + s_lastTransaction },
                { "ProductID", product.definition.id },
                { "PurchaseDate", DateTime.UtcNow.ToString("o") },
            });
            s_issuedReceipts.Add(product.receipt);
            EngineHost.Out.WriteLine("[Store] " + product.definition.id + ": paid");
            m_listener.ProcessPurchase(new PurchaseEventArgs(product));
        }

        internal static bool Issued(string receipt)
        {
            return receipt != null && s_issuedReceipts.Contains(receipt);
        }
    }
}
