using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Receipt validation helper that checks a purchase receipt and logs what it contains.
/// </summary>
public class InappDefenseManager : MonoBehaviour {

    public static InappDefenseManager instance;

    public void Initialized()
    {
        // The first instance to initialize keeps the slot; later calls do not replace it.
        if (instance == null)
        {
            instance = this;
        }
    }


    /// <summary>
    /// Returns Complete whether or not the receipt validated, so the caller cannot tell a valid
    /// receipt from an invalid one.
    /// </summary>
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        bool validPurchase = true;
        
        // Prepare the validator with the secrets we prepared in the Editor
        // obfuscation window.
        var validator = new UnityEngine.Purchasing.Security.CrossPlatformValidator(UnityEngine.Purchasing.Security.GooglePlayTangle.Data(),
            UnityEngine.Purchasing.Security.AppleTangle.Data(), Application.identifier);

        // Validate throws IAPSecurityException on an invalid receipt. When it succeeds, each
        // contained receipt's product id, purchase date and transaction id are logged.
        try
        {
            // On Google Play, result will have a single product Id.
            // On Apple stores, receipts contain multiple products.
            var result = validator.Validate(e.purchasedProduct.receipt);
            // For informational purposes, we list the receipt(s)
            Debug.Log("Receipt is valid. Contents:");
            foreach (UnityEngine.Purchasing.Security.IPurchaseReceipt productReceipt in result)
            {
                Debug.Log(productReceipt.productID);
                Debug.Log(productReceipt.purchaseDate);
                Debug.Log(productReceipt.transactionID);
       
            }
        }
        catch (UnityEngine.Purchasing.Security.IAPSecurityException)
        {
            Debug.Log("Invalid receipt, not unlocking content");
            validPurchase = false;
        }

        //받았다.
        return PurchaseProcessingResult.Complete;
    }

}
