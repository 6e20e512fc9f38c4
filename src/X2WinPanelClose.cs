/*
 * Closes the X2 win panel when its collider is clicked, shows an internal ad on every fourth
 * close, and resets the round. OnMouseDown calls X2Helper.WinPanelClose to put the reel back, then
 * RestartRoullete clears X2Helper's stake arrays, the shared pick counters and both selection
 * panels; this is where AllAddedItems is emptied after a paid spin.
 */
using UnityEngine;
using UnityEngine.UI;
public class X2WinPanelClose : MonoBehaviour
{
    public GameObject X2HelperObj;
    public GameObject X2Menu;
    public GameObject SelectedItemsPanel;
    public GameObject X2DemonstrationObjPanel;
    public GameObject Header;

    X2Helper x2Helper;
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
        // Counts closes, and the fourth one shows an ad and resets the count, so closes 4, 8 and
        // 12 each show an ad.
        adCout = adCout + 1;
        if (adCout == 4)
        {
            adCout = 0;
            visitAD.ShowInternalAD();// ShowAD
        }
        x2Helper = X2HelperObj.GetComponent<X2Helper>();
        x2Helper.WinPanelClose();
        Header.SetActive(true);
        RestartRoullete();
        X2Menu.SetActive(true);
    }
    void RestartRoullete()
    {
        // Looks up X2Helper again on each call instead of relying on OnMouseDown having set it.
        x2Helper = X2HelperObj.GetComponent<X2Helper>();
        X2Menu.SetActive(true);
        x2Helper.AddItemMenu.SetActive(false);
        X2ItemInfo.ItemsSelected = 0;
        X2MoneySetHelper.ItemsAdded = 0;
        for (int i = 0; i < x2Helper.AllAddedItems.Length; i++)
        {
            x2Helper.AllAddedItems[i] = string.Empty;
        }

        for (int i = 0; i < x2Helper.AllPlayerAddedItems.Length; i++)
        {
            x2Helper.AllPlayerAddedItems[i] = string.Empty;
        }


        foreach (Transform i in x2Helper.SelectedItemsPanel.transform)
        {
            Destroy(i.gameObject);
        }

        foreach (Transform i in x2Helper.X2DemonstrationObjPanel.transform)
        {
            Destroy(i.gameObject);
        }
    }
    void Update()
    {

    }
}
