/*
 * Switches the main screen between the home, inventory, casino and account panels, and opens the
 * purchase panel and two external links. Every switching method is ignored while
 * JackpotHelper.roulleteStarted is true. Each one turns the other panels off before turning its
 * target on. OpenInventory also clears the listeners of the demonstration's agree button.
 */
using UnityEngine;
using UnityEngine.UI;

public class OpenPanels : MonoBehaviour
{
    public GameObject Home;
    public GameObject Inventory;
    public GameObject Demonstration;
    public GameObject AccountPanel;
    public GameObject ButtonBuy;
    public Text InventoryText;
    public GameObject IAPPanel;
    public GameObject SaveObj;

    public GameObject CasinoPanel;

    public GameObject JackPotPanel;
    public GameObject X2Panel;

    bool InventoryOpen = false;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    /// <summary>
    /// Leaves JackPotPanel and X2Panel as they are, unlike the other switching methods.
    /// </summary>
    public void ShowHome()
    {
        if (!JackpotHelper.roulleteStarted)
        {

            Demonstration.SetActive(false);
            AccountPanel.SetActive(false);
            Inventory.SetActive(false);
            CasinoPanel.SetActive(false);
            Home.SetActive(true);
        }


    }
    public void OpenInventory()
    {
        if (!JackpotHelper.roulleteStarted)
        {

            // The demonstration panel is briefly activated because FindGameObjectWithTag only
            // finds active objects. The agree button's listeners are then removed so no earlier
            // handler fires, and the panel is hidden again. If no object has the tag, this throws.
            Demonstration.SetActive(true);
            GameObject DemonstartionAgreeBtn = GameObject.FindGameObjectWithTag("DemonstartionAgreeBtn");
            DemonstartionAgreeBtn.GetComponent<Button>().onClick.RemoveAllListeners();

            Demonstration.SetActive(false);
            CasinoPanel.SetActive(false);
            AccountPanel.SetActive(false);
            Inventory.SetActive(true);
            Home.SetActive(false);
            JackPotPanel.SetActive(false);
            X2Panel.SetActive(false);

        }


    }
    /// <summary>
    /// Shows the home panel, the same end state as ShowHome, but it also hides the jackpot and x2
    /// panels.
    /// </summary>
    public void OpenCasepanel()
    {

        if (!JackpotHelper.roulleteStarted)
        {
            CasinoPanel.SetActive(false);
            Demonstration.SetActive(false);
            AccountPanel.SetActive(false);
            JackPotPanel.SetActive(false);
            X2Panel.SetActive(false);
            Inventory.SetActive(false);
            Home.SetActive(true);
        }



    }
    public void OpenCasinoPanel()
    {
        if (!JackpotHelper.roulleteStarted)
        {
            JackPotPanel.SetActive(false);
            X2Panel.SetActive(false);
            AccountPanel.SetActive(false);
            Demonstration.SetActive(false);
            Inventory.SetActive(false);
            Home.SetActive(false);
            CasinoPanel.SetActive(true);
        }

    }
    public void OpenAccountPanel()
    {
        if (!JackpotHelper.roulleteStarted)
        {
            JackPotPanel.SetActive(false);
            X2Panel.SetActive(false);
            AccountPanel.SetActive(true);
            Demonstration.SetActive(false);
            Inventory.SetActive(false);
            Home.SetActive(false);
            CasinoPanel.SetActive(false);
        }

    }

    /// <summary>
    /// Not guarded by the roulette flag, and other panels are left open underneath.
    /// </summary>
    public void OpenIAPPanel()
    {
        IAPPanel.SetActive(true);

    }
    public void OpenCaseSinlulatorGamesLink()
    {
        Application.OpenURL("market://details?id=com.ObsaTro.CSG");
    }
    /// <summary>
    /// Opening the group page also grants the matching achievement through the platform.
    /// </summary>
    public void OpenVKGroup()
    {
        Application.OpenURL("https://vk.com/ixdadex_games");
        OpenPlayServices.GiveAchivment(OpenPlayServices.achiveOpenVK);
    }
}
