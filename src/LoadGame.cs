/*
 * Restores saved progress into the shared static counters when the scene starts, then picks the
 * ad-reward label from the loaded balance. LoadMoney moves the integer keys "Money" and
 * "TotalMoney" into the string keys "MoneyS" and "TotalMoneyS". It then reads the case-open count
 * and rebuilds the inventory from the comma-separated "AllSavedThings" list. MoneyForAdChange must
 * run after LoadMoney because it reads MoneyNums.Money.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadGame : MonoBehaviour
{
    public GameObject CurrentInv;
    public GameObject Roullete;
    public GameObject Inventory;
    public GameObject Save;
    public Text GiveADMoneyText;
    string[] AllThings;
    SellGame sellgame;
    CaseScript caseScript;
    private Image image;
    private Text gameText;

    // Start is called before the first frame update
    void Start()
    {

        LoadMoney();

        MoneyForAdChange();
    }

    // Update is called once per frame
    void Update()
    {
      if (Input.GetKeyDown(KeyCode.K))

        {

            // Clears every saved key, including language, money, points and promo flags.
            PlayerPrefs.DeleteAll();
            Debug.Log("DElete");
        }

    }

    void LoadMoney()
    {
        if (PlayerPrefs.HasKey("Money"))
        {

            MoneyNums.Money = PlayerPrefs.GetInt("Money");
            // A negative stored integer is flipped positive before being rewritten as text.
            if (MoneyNums.Money < 0)
            {
                MoneyNums.Money *= -1;
            }
			PlayerPrefs.DeleteKey("Money");
			PlayerPrefs.SetString("MoneyS", MoneyNums.Money.ToString());

        }
		if (PlayerPrefs.HasKey("MoneyS"))
        {

			// Runs after the conversion above, so a just-converted value is read back here.
			MoneyNums.Money = long.Parse( PlayerPrefs.GetString("MoneyS"));
		}
		
        if (PlayerPrefs.HasKey("TotalMoneyS"))
        {
			MoneyNums.TotalMoney = long.Parse(PlayerPrefs.GetString("TotalMoneyS"));
		}
        // Checked after "TotalMoneyS", so an integer value under this key overrides the text one.
        if (PlayerPrefs.HasKey("TotalMoney"))
        {

            MoneyNums.TotalMoney = PlayerPrefs.GetInt("TotalMoney");
            if (MoneyNums.TotalMoney < 0)
            {
                MoneyNums.TotalMoney *= -1;

            }

            PlayerPrefs.DeleteKey("TotalMoney");
            PlayerPrefs.SetString("TotalMoneyS", MoneyNums.TotalMoney.ToString());

        }
        if (PlayerPrefs.HasKey("CaseOpened"))
        {
            CaseOpenedNums.CaseOpened = PlayerPrefs.GetInt("CaseOpened");
        }

        if (PlayerPrefs.HasKey("AllSavedThings"))
        {
            InventoryHelper inventoryHelper = Inventory.GetComponent<InventoryHelper>();
            SortSavedThingsStrings();
            Debug.Log("Length = " +AllThings.Length);
            // The last split element is skipped. For example, "a,b," splits into a, b and an empty
            // entry, and only a and b are added.
            for (int i = 0; i < AllThings.Length - 1; i++)
            {
                inventoryHelper.AddNewItemInventory(AllThings[i]);
            }
            if (!PlayerPrefs.HasKey("SavedDollars"))
            {
                PlayerPrefs.SetString("SavedDollars", "One");
            }
           
            
                
          
        }
    }
    void SortSavedThingsStrings()
    {
        AllThings = PlayerPrefs.GetString("AllSavedThings").Split(new char[] { ','});
    }
	
	void MoneyForAdChange()
    {
		// Below 100000 the label keeps its existing text. The three bands are 100000 to 999999,
		// 1000000 to 9999999, and 10000000 and up.
		if(MoneyNums.Money >= 100000 && MoneyNums.Money < 1000000)
        {
			GiveADMoneyText.text = "Получить 2000 рублей";
        }
        else if (MoneyNums.Money >= 1000000 && MoneyNums.Money < 10000000)
        {
            GiveADMoneyText.text = "Получить 5000 рублей";
        }
        else if (MoneyNums.Money >= 10000000)
        {
            GiveADMoneyText.text = "Получить 10000 рублей";
        }
	}
}
