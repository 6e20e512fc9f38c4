using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Closes the win panel and clears the round. OnMouseDown needs a collider on this object.
/// </summary>
public class X2WinPanelClose : MonoBehaviour
{
    public GameObject X2HelperObj;
    public GameObject X2Menu;
    public GameObject SelectedItemsPanel;
    public GameObject X2DemonstrationObjPanel;
    public GameObject Header;

    X2Helper jackpotHelper;
    public GameObject VisitADMoneyObj;
    VisitADMoney visitAD;
    int adCout = 0;
    void Start()
    {
        visitAD = VisitADMoneyObj.GetComponent<VisitADMoney>();
    }

    /// <summary>
    /// Close Win Panel
    /// </summary>
    void OnMouseDown()
    {
        // Every fourth close shows an ad. The counter lives only as long as this instance.
        adCout = adCout + 1;
        if (adCout == 4)
        {
            adCout = 0;
            visitAD.ShowInternalAD();// ShowAD
        }
        jackpotHelper = X2HelperObj.GetComponent<X2Helper>();
        jackpotHelper.WinPanelClose();
        Header.SetActive(true);
        // Clears the staked-item state after the payout, so the next round starts empty.
        RestartRoullete();
        X2Menu.SetActive(true);
    }
    void RestartRoullete()
    {
        jackpotHelper = X2HelperObj.GetComponent<X2Helper>();
        X2Menu.SetActive(true);
        jackpotHelper.AddItemMenu.SetActive(false);
        X2ItemInfo.ItemsSelected = 0;
        X2MoneySetHelper.ItemsAdded = 0;
        for (int i = 0; i < jackpotHelper.AllAddedItems.Length; i++)
        {
            jackpotHelper.AllAddedItems[i] = string.Empty;
        }

        for (int i = 0; i < jackpotHelper.AllPlayerAddedItems.Length; i++)
        {
            jackpotHelper.AllPlayerAddedItems[i] = string.Empty;
        }


        foreach (Transform i in jackpotHelper.SelectedItemsPanel.transform)
        {
            Destroy(i.gameObject);
        }

        foreach (Transform i in jackpotHelper.X2DemonstrationObjPanel.transform)
        {
            Destroy(i.gameObject);
        }
    }
    void Update()
    {

    }
}
