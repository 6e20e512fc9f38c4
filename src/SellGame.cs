/*
 * Sells the item this component sits on. It adds the price to current and lifetime money and flags
 * money-threshold achievements. It then removes one matching "name;price" entry from the shared
 * inventory string, updates the leaderboard, saves, and destroys the item object.
 */
using UnityEngine;

public class SellGame : MonoBehaviour
{
    public GameObject Save;

    public string ItemName;
    public int Price;

    void Start()
    {
        Save = GameObject.FindGameObjectWithTag("Save");
    }

    public void SellItem()
    {
        MoneyNums.Money += Price;
        MoneyNums.TotalMoney += Price;
        // Each threshold is checked separately, so one sale that crosses several marks flags every
        // mark it reaches.
        if (MoneyNums.Money >= 100000)
        {
        OpenPlayServices.b_achive100000Money = "true";
        OpenPlayServices.GiveAchivment(OpenPlayServices.achive100000Money);
        OpenPlayServices.SaveAchivments();
        }
        if (MoneyNums.Money >= 1000000)
        {
            OpenPlayServices.b_achive1000000Money = "true";
            OpenPlayServices.SaveAchivments();
            OpenPlayServices.GiveAchivment(OpenPlayServices.achive1000000Money); 
        }
        if (MoneyNums.Money >= 10000000)
        {
            OpenPlayServices.b_achive10000000Money = "true";
            OpenPlayServices.SaveAchivments();
            OpenPlayServices.GiveAchivment(OpenPlayServices.achive10000000Money);
        }

        string[] AllThings = InventoryHelper.AllSavedThings.Split(',');
        // The rebuilt string ends with a comma, so Split yields an empty last element, and
        // Length-1 skips it; "A;5,B;9," splits into three parts and the loop visits two.
        for (int i = 0; i < AllThings.Length-1; i++)
        {
            if (AllThings[i] == ItemName + ";" + Price)
            {
                Debug.Log("true price" + AllThings[i]);
                // Only the first match is cleared, so selling one of several identical items
                // removes a single copy.
                AllThings[i] = null;
                break;
            }
        }
        Debug.Log("L " + AllThings.Length);
        InventoryHelper.AllSavedThings = string.Empty;
        for (int i = 0; i < AllThings.Length-1; i++)
        {
            Debug.Log(AllThings[i]);
            if (AllThings[i] != string.Empty && AllThings[i] != null)
            {                
                InventoryHelper.AllSavedThings += AllThings[i]+",";
            }
        }
        OpenPlayServices.LeaderboardAdd();
        SaveGame.SaveMoney();
        Destroy(gameObject);
    }
}
