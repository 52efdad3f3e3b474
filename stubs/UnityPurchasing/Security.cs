// Stand-in for Unity IAP's receipt validation (UnityEngine.Purchasing.Security). GooglePlayTangle and
// AppleTangle stand in for the project's hidden key data: they hold no key, and nothing decodes them.
// The validator accepts only receipts the stand-in store issued.
using System;
using System.Globalization;
using System.Text.Json;

namespace UnityEngine.Purchasing.Security
{
    public static class GooglePlayTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }

    public static class AppleTangle
    {
        public static byte[] Data()
        {
            return new byte[0];
        }
    }

    public class IAPSecurityException : Exception
    {
        internal IAPSecurityException(string message) : base(message)
        {
        }
    }

    public interface IPurchaseReceipt
    {
        string productID { get; }
        string transactionID { get; }
        DateTime purchaseDate { get; }
    }

    public class CrossPlatformValidator
    {
        /// <summary>
        /// The keys and bundle id are ignored in this stub; Unity IAP's validator uses them to
        /// check each receipt's signature and bundle id.
        /// </summary>
        public CrossPlatformValidator(byte[] googlePublicKey, byte[] appleRootCert, string appBundleId)
        {
        }

        public IPurchaseReceipt[] Validate(string unityIAPReceipt)
        {
            if (!StandInStore.Issued(unityIAPReceipt))
                throw new IAPSecurityException("receipt not issued by the store");

            JsonElement root = JsonDocument.Parse(unityIAPReceipt).RootElement;
            return new IPurchaseReceipt[]
            {
                new StoreReceipt(
                    root.GetProperty("ProductID").GetString(),
                    root.GetProperty("TransactionID").GetString(),
                    DateTime.Parse(root.GetProperty("PurchaseDate").GetString(), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind))
            };
        }

        class StoreReceipt : IPurchaseReceipt
        {
            public StoreReceipt(string productID, string transactionID, DateTime purchaseDate)
            {
                this.productID = productID;
                this.transactionID = transactionID;
                this.purchaseDate = purchaseDate;
            }

            public string productID { get; }
            public string transactionID { get; }
            public DateTime purchaseDate { get; }
        }
    }
}
