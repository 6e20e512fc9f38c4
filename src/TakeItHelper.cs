using UnityEngine;
using UnityEngine.UI;

public class TakeItHelper : MonoBehaviour
{
    /// <summary>
    /// Static flag that is set outside this class; TakeIt reads it once and then clears it.
    /// </summary>
    public static bool IsX2Case = false;

    int admob_count = 0;    

    public GameObject Home;
    public GameObject Header;
    public GameObject InventoryText;
    public GameObject PanelWin;
    public GameObject Roulette;
    public GameObject TotalWon;
    public GameObject ScrollPanel;
    public Image Drop;

    public GameObject InventoryImages;

    public GameObject Save;

    public GameObject Inventory;

    public GameObject DemonstrationItems;
    public GameObject Demonstration;

    public GameObject VisitADObject;

    public float SellPrice
    {
        get
        {
            return sellPrice;
        }
        set
        {
            sellPrice = value;
        }
    }

    float sellPrice;

    public int ID
    {
        get
        {
            return _id;
        }
        set
        {
            _id = value;
        }
    }

    int _id;

    RectTransform ScrollRect;
    
    CaseScript caseScript;

    void Start()
    {
        // The call count is kept in PlayerPrefs, so the ad rhythm continues across sessions.
        admob_count = PlayerPrefs.GetInt("Admob");

        ScrollRect = ScrollPanel.GetComponent<RectTransform>();
        caseScript = Roulette.GetComponent<CaseScript>();
    }

    /// <summary>
    /// Closes the win screen after a case is opened. It shows an interstitial on every fourth call
    /// and returns to the home screen when the x2 flag is set. It then re-simulates the roulette
    /// and restores the scroll panel offsets from CaseScript before saving. Start must run first,
    /// because it caches the RectTransform and CaseScript used here.
    /// </summary>
    public void TakeIt()
    {       
        // From 0, calls one to three raise the count to 1, 2 and 3; the fourth call sees 3, shows
        // the ad and resets to 0.
        if (admob_count >= 3)
        {
            VisitADMoney visitADMoney = VisitADObject.GetComponent<VisitADMoney>();
            visitADMoney.ShowInternalAD();
            admob_count = 0;
            PlayerPrefs.SetInt("Admob", admob_count);
        }
        else
        {
            admob_count++;
            PlayerPrefs.SetInt("Admob", admob_count);
            Debug.Log("Admob = " + admob_count);
        }

        if (IsX2Case)
        {
            Roulette.SetActive(false);
            Demonstration.SetActive(false);
            Home.SetActive(true);
            Header.SetActive(true);
        }

        // Cleared after every take, so later takes skip the home-screen return unless the flag is
        // set again.
        IsX2Case = false;

        PanelWin.SetActive(false);
        caseScript.SimulateCases();
        TotalWon.SetActive(true);
        InventoryText.SetActive(true);

        // Resets the strip to the offsets CaseScript provides, undoing the previous spin's scroll.
        ScrollRect.offsetMin = caseScript.ScrollPanelPos;
        ScrollRect.offsetMax = caseScript.ScrollPanelRight;

        SaveGame.SaveMoney();
    }

}
