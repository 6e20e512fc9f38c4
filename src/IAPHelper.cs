/*
 * Restores the saved ad setting at start, then on every consumable purchase turns ads off, adds
 * 1,000,000 money, saves money and stores the ad setting.
 */
using UnityEngine;

public class IAPHelper : MonoBehaviour
{
    public static string ADState = "WithAD";

    void Start()
    {
        // Without a saved key, the default "WithAD" stays in place.
        if (PlayerPrefs.HasKey("ADState"))
        {
            ADState = PlayerPrefs.GetString("ADState");
        }
        PurchaseManager.OnPurchaseConsumable += PurchaseManager_OnPurchaseConsumable;
    }

    private void PurchaseManager_OnPurchaseConsumable(UnityEngine.Purchasing.PurchaseEventArgs args)
    {
        ADState = "No_Ads";
        MoneyNums.Money += 1000000f;
        SaveGame.SaveMoney();
        PlayerPrefs.SetString("ADState", ADState);
    }

    void Update()
    {
        
    }
}
