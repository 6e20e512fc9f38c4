/*
 * Applies the saved interface language at scene start and records the player's choice from the
 * language panel. Awake reads the "Language" key. Any saved value hides the language panel and
 * shows the menu and load objects, but only "English" also rewrites the menu labels through
 * StartGameLanguage. The two Select methods are the panel's button handlers. Each stores its
 * language before switching panels, and the English one also resets money to 10 and saves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeanguageHelper : MonoBehaviour
{
    public GameObject LanguagePanel;
    public GameObject BGMenu;
    public GameObject Load;
    public GameObject SaveGameObj;

    [Header("Menu Texts")]
    public Text InventoryText;
    public Text GiveADMoneyText;
    public Text TotalWonText;
    public Text WaitingText;
    public Text DemonstrationAgree;
    public Text DemonstrationCancel;
    public Text AddToInventoryText;
    public GameObject VkBtn;

    public Text CaseOneText;
    public Text CaseTwoText;
    public Text CaseThreeText;
    public Text CaseFourText;
    public Text CaseFiveText;
    public Text CaseSixText;
    public Text CaseSevenText;
    public Text CaseEightText;
    public Text CaseNineText;
    public Text CaseTenText;
    public Text CaseElevenText;
    public Text CaseTwelveText;
    public Text CaseThirteenText;



    void Awake()
    {
        // With no saved key nothing changes here, so the language panel keeps whatever active
        // state the scene gives it.
        if (PlayerPrefs.HasKey("Language"))
        {
            if (PlayerPrefs.GetString("Language") == "English")
            {
                StartGameLanguage();
            }
            LanguagePanel.SetActive(false);
            BGMenu.SetActive(true);
            Load.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update()
    {
        // Removing the key makes the next Awake leave the language panel in its scene state again.
        if(Input.GetKeyDown(KeyCode.B))
        {
            PlayerPrefs.DeleteKey("Language");
        }
    }

    public void SelectEnglish()
    {
        // The English choice also starts the balance at 10. It stores that balance both as the
        // "MoneyS" text and through SaveGame.SaveMoney.
        PlayerPrefs.SetString("Language", "English");
        MoneyNums.Money = 10;
        PlayerPrefs.SetString("MoneyS", MoneyNums.Money.ToString());
        StartGameLanguage();
        LanguagePanel.SetActive(false);
        BGMenu.SetActive(true);
        Load.SetActive(true);
        SaveGame.SaveMoney();

    }
    public void SelectRussian()
    {
        Debug.Log("2112");
        // No labels are rewritten and money is not touched, so the texts set in the scene stay as
        // they are.
        PlayerPrefs.SetString("Language", "Russian");
        LanguagePanel.SetActive(false);
        BGMenu.SetActive(true);
        Load.SetActive(true);

    }

    private void StartGameLanguage()
    {
        // Overwrites each label with fixed English text. Every referenced Text and VkBtn must be
        // assigned, or this throws.
        InventoryText.text = "Inventory";
        GiveADMoneyText.text = "Get 10 Dollars";
        GiveADMoneyText.fontSize = 72;
        TotalWonText.text = "Total Won:";
        WaitingText.text = "Waiting...";
        DemonstrationAgree.text = "Agree";
        DemonstrationCancel.text = "Cancel";
        AddToInventoryText.text = "Add To Inventory";
        VkBtn.SetActive(false);





        // Each case label carries the case price in brackets.
        CaseOneText.text = "Case N1 (2)";
        CaseTwoText.text = "Case N2 (10)";
        CaseThreeText.text = "Case N3 (20)";
        CaseFourText.text = "Case With Knives (10)";
        CaseFiveText.text = "Case Car Things (5)";
        CaseSixText.text = "Case IPhone (500)";
        CaseSevenText.text = "Case NoteBooks (1100)";
        CaseEightText.text = "Gaming Case (35)";
        CaseNineText.text = "Case with Cars (34000)";
        CaseTenText.text = "Case with Appliances (1500)";
        CaseElevenText.text = "Case with Apple (1100)";
        CaseTwelveText.text = "Case Jackpot (850)";
        CaseThirteenText.text = "Case Major (350000)";



    }

}
