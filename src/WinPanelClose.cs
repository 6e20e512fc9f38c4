/*
 * Closes the jackpot win panel when its collider is clicked and resets the jackpot round so a new
 * one can start. Every third click also shows an internal ad. RestartRoullete clears the shared
 * static counters, the added-item arrays, and each player's price and probability. It also
 * destroys the item objects under the selected-items and demonstration panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class WinPanelClose : MonoBehaviour
{
    public GameObject JackpotHelperObj;
    public GameObject JackpotMenu;
    public GameObject SelectedItemsPanel;
    public GameObject JackpotDemonstrationObjPanel;
    public GameObject Header;
    public GameObject VisitADMoneyObj;

    private JackpotHelper jackpotHelper;
    private VisitADMoney visitAD;
    // Start is called before the first frame update
    void Start()
    {
        visitAD = VisitADMoneyObj.GetComponent<VisitADMoney>();
    }

    /// <summary>
    /// Counts clicks across rounds for the ad and is reset to 0 when it reaches 3.
    /// </summary>
    int adCout;
    /// <summary>
    /// OnMouseDown only fires for an object with a collider.
    /// </summary>
    private void OnMouseDown()
    {
        adCout++;
        if(adCout == 3)
        {
            adCout = 0;
            visitAD.ShowInternalAD();
        }
        jackpotHelper = JackpotHelperObj.GetComponent<JackpotHelper>();
        jackpotHelper.WinPanelClose();
        Header.SetActive(true);
        RestartRoullete();
        JackpotMenu.SetActive(true);
    }
    private void RestartRoullete()
    {
        jackpotHelper = JackpotHelperObj.GetComponent<JackpotHelper>();
        JackpotMenu.SetActive(true);
        jackpotHelper.AddItemMenu.SetActive(false);

		
        // Zeroes the static totals shared with the other jackpot scripts.
        JackpotItemInfo.ItemsSelected = 0;
        JackPotMoneySetHelper.JackPotMoneySet = 0;
        JackPotMoneySetHelper.JackPotTotalMoneySet = 0;
        JackPotMoneySetHelper.JackpotProbablitySet = 0;
        JackPotMoneySetHelper.ItemsAdded = 0;
        // Array slots are emptied rather than the arrays replaced, so their lengths stay the same.
        for (int i = 0; i < jackpotHelper.AllAddedItems.Length; i++)
        {
            jackpotHelper.AllAddedItems[i] = string.Empty;

        }
        for (int i = 0; i < jackpotHelper.AllPlayerAddedItems.Length; i++)
        {
            jackpotHelper.AllPlayerAddedItems[i] = string.Empty;

        }

        for (int i = 0; i < jackpotHelper.Players.Length; i++)
        {
            jackpotHelper.Players[i].AllItemsPrice = 0;
            jackpotHelper.Players[i].Probablity = 0;
        }

        // Destroyed objects are removed at the end of the frame, so the children still exist while
        // this loop runs.
        foreach (Transform child in jackpotHelper.SelectedItemsPanel.transform)
        {
            GameObject.Destroy(child.gameObject);
        }
        foreach (Transform child in jackpotHelper.JackpotDemonstrationObjPanel.transform)
        {
            GameObject.Destroy(child.gameObject);
        }






    }


    // Update is called once per frame
    void Update()
    {
        
    }
}
