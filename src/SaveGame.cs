/*
 * Writes the shared static case count, money totals and comma-joined inventory string to
 * PlayerPrefs. The money values are stored as strings.
 */
using UnityEngine;

public class SaveGame : MonoBehaviour
{

    public GameObject CurrentInv;

    public static void SaveMoney()
    {
        PlayerPrefs.SetInt("CaseOpened", CaseOpenedNums.CaseOpened);
        PlayerPrefs.SetString("MoneyS", MoneyNums.Money.ToString());
        PlayerPrefs.SetString("TotalMoneyS", MoneyNums.TotalMoney.ToString());
        PlayerPrefs.SetString("AllSavedThings", InventoryHelper.AllSavedThings);

    }

}
