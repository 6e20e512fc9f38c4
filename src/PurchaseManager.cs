using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells the No-Ads pack through the store. OnPurchaseConsumable fires only when the store reports
/// the purchase done; IAPHelper grants the pack from it.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener
{
    public string NoAdsProductID = "no_ads";

    public delegate void OnSuccessConsumable(PurchaseEventArgs args);
    public static event OnSuccessConsumable OnPurchaseConsumable;

    IStoreController storeController;

    void Awake()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct(NoAdsProductID, ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// The IAP panel's buy button
    /// </summary>
    public void BuyNoAds()
    {
        if (storeController == null)
        {
            Debug.Log("Store is not initialized");
            return;
        }
        storeController.InitiatePurchase(NoAdsProductID);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (OnPurchaseConsumable != null)
        {
            OnPurchaseConsumable(args);
        }
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase failed: " + reason);
    }
}
