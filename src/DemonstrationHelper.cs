/*
 * Builds the case preview screen: DemonstrationOpen takes a case number, sets its price in static
 * fields, binds the buy button only when MoneyNums.Money covers the price, asks CaseScript to
 * simulate that case, and fills DemonstrationItems with one tile per Low, Normal and Good item.
 * DemonstrationMultiply rebinds the buy button from the same static case number and price. The
 * all-or-nothing path copies inventory items into the preview and fills the roulette strip through
 * SimulateX2Case. Cancel undoes the screen switch and clears the shared flags, but only while
 * isRoulleteSimulate is false.
 */
using UnityEngine;
using UnityEngine.UI;

public class DemonstrationHelper : MonoBehaviour
{
   
    public GameObject Demonstration;
    public GameObject DemonstrationItems;
    public GameObject DemonstrationObj;
    /// <summary>
    /// Static flag read by Cancel; while it is true, Cancel does nothing, so the screen cannot be
    /// closed during a spin.
    /// </summary>
    public static bool isRoulleteSimulate = false;

    public GameObject Roullete;
    public GameObject Header;
    public GameObject Home;
    public Text CasePriceText;
    public GameObject ScrollPanel;

    public Button ButtonBuy;
    Button btn;
    public GameObject JackpotCase;
    public Text TimerText;
    public GameObject MultiplyObjects;
    public GameObject MultiplyCasesObj;
    public GameObject InventoryContentObj;

    string s_Timer = "0";

    float timerSec = 60;
    int timerMin = 4;

    // Контент аля ВСЕ ИЛИ НИЧЕГО
    public Sprite X2Img;
    public Sprite X2EmptyImg;
    public GameObject X2RoulleteItem;

    /// <summary>
    /// Static, so they hold the last case number and price chosen by DemonstrationOpen, which
    /// DemonstrationMultiply later reads back when it rebinds the buy button.
    /// </summary>
    public static int s_CaseNum;
    public static int i_CasePrice;
    /// <summary>
    /// Set to the unmultiplied price on each DemonstrationOpen, just before MultiPlyX1 is called.
    /// </summary>
    public static int MultipliedPrice;

    void Start()
    {

    }

    void Update()
    {
        Debug.Log("i_CasePrice = " + i_CasePrice);
    }
    
    /// <summary>
    /// Passes the case number to the roulette's CaseScript; it is reached only through the buy
    /// button listeners added in this class.
    /// </summary>
    void OpenCase(int casenum)
    {
        Roullete.GetComponent<CaseScript>().OpenCase(casenum); 
    }

    /// <summary>
    /// Listeners are cleared first so that one click does not open the case once for every earlier
    /// binding; if money is short, the button is left with no listener at all.
    /// </summary>
    public void DemonstrationMultiply()
    {
        ButtonBuy.GetComponent<Button>().onClick.RemoveAllListeners();
        CasePriceText.text = "Цена: " + i_CasePrice; 

        if (MoneyNums.Money >= i_CasePrice) {
            ButtonBuy.GetComponent<Button>().onClick.AddListener(() => { OpenCase(s_CaseNum); } );
        }

    }
    // кейс ВСЕ ИЛИ НИЧЕГО
    void CaseAllOrNothingOpen()
    {
        int length = InventoryContentObj.transform.childCount;
        Debug.Log("a = " + length);
        for (int i = 0; i < length; i++)
        {
            Debug.Log("aa");
            GameObject SpawnDemonstration = Instantiate(DemonstrationObj, DemonstrationItems.transform.position, Quaternion.identity);
            SpawnDemonstration.transform.SetParent(DemonstrationItems.transform);
            SpawnDemonstration.transform.localScale = new Vector3(1f, 1f, 1f);

            Image ItemObjImage = SpawnDemonstration.GetComponent<Image>();
            // Expects the tile prefab to keep its price Text at child 0 of child 0.
            Text SpawnedPriceText = SpawnDemonstration.transform.GetChild(0).GetChild(0).GetComponent<Text>();

            // ИНВЕНТАРЬ: переносим инфо о предметах из инвентаря в демонстрационный кейс
            Image ItemInventoryImage = InventoryContentObj.transform.GetChild(i).GetComponent<Image>();
            SellGame ItemPrice = InventoryContentObj.transform.GetChild(i).GetComponent<SellGame>();

            ItemObjImage.sprite = ItemInventoryImage.sprite;
            SpawnedPriceText.text = ItemPrice.Price.ToString();
        }

        CasePriceText.text = "Все или ничего";
        Demonstration.SetActive(true);
        Home.SetActive(false);
        Roullete.SetActive(true);
        MultiplyObjects.SetActive(false);
        SimulateX2Case();
    }

    // Кейс ВСЕ ИЛИ НИЧЕГО. Тут просто происходит симуляция кейса
    void SimulateX2Case()
    {
        // Destroy takes effect at the end of the frame, so the old tiles are still children while
        // the new ones are added.
        foreach (Transform t in ScrollPanel.transform)
        {
            Destroy(t.gameObject);
        }

        int SpawnWhat = 0;

        for (int i = 0; i < 50; i++)
        {
            int n = Random.Range(0, 100);

            if (SpawnWhat == 0)
            {
                SpawnWhat++;
                GameObject RoulleteItem = Instantiate(X2RoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
                RoulleteItem.transform.SetParent(ScrollPanel.transform);
                RoulleteItem.transform.localScale = new Vector2(1, 1);

                Image RoulleteImage = RoulleteItem.GetComponent<Image>();
                X2RoulleteInfo ItemInfo = RoulleteItem.GetComponent<X2RoulleteInfo>();

                ItemInfo.ItemName = "X2";

                RoulleteImage.sprite = X2Img;
            }

            else if (SpawnWhat > 0)
            {
                SpawnWhat++;
                if (SpawnWhat == 2)
                {
                    SpawnWhat = 0;
                }

                GameObject RoulleteItem = Instantiate(X2RoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
                RoulleteItem.transform.SetParent(ScrollPanel.transform);
                RoulleteItem.transform.localScale = new Vector2(1, 1);

                Image RoulleteImage = RoulleteItem.GetComponent<Image>();
                X2RoulleteInfo ItemInfo = RoulleteItem.GetComponent<X2RoulleteInfo>();

                ItemInfo.ItemName = "MP3 плеер";

                RoulleteImage.sprite = X2EmptyImg;
            }
        }
        Header.SetActive(false);
    }

    /// <summary>
    /// Order matters here: the price and case number are stored first, the buy button is bound only
    /// if affordable, currentCase is set before SimulateCases, and the preview grid is rebuilt last
    /// from the tiers in Low, Normal, Good order.
    /// </summary>
    public void DemonstrationOpen(int caseNum)
    {
        MultiplyObjects.SetActive(true);
        ButtonBuy.GetComponent<Button>().onClick.RemoveAllListeners();
        s_CaseNum = caseNum;
        // Price table for case numbers 0 to 17. For example, case 3 gives 250 and case 8 gives
        // 2000000. Any other number keeps the price from the previous call.
        if (caseNum == 0) { i_CasePrice = 100; }
        if (caseNum == 1) { i_CasePrice = 500; }
        if (caseNum == 2) { i_CasePrice = 1000; }
        if (caseNum == 3) { i_CasePrice = 250; }
        if (caseNum == 4) { i_CasePrice = 750; }

        if (caseNum == 5) { i_CasePrice = 30000; }
        if (caseNum == 6) { i_CasePrice = 70000; }
        if (caseNum == 7) { i_CasePrice = 2000; }
        if (caseNum == 8) { i_CasePrice = 2000000; }
        if (caseNum == 9) { i_CasePrice = 90000; }
        if (caseNum == 10) { i_CasePrice = 70000; }
        if (caseNum == 11) { i_CasePrice = 20000000; }
        if (caseNum == 12) { i_CasePrice = 60000000; }
        if (caseNum == 13) { i_CasePrice = 300000; }
        if (caseNum == 14) { i_CasePrice = 30000; }
        if (caseNum == 15) { i_CasePrice = 300000; }
        if (caseNum == 16) { i_CasePrice = 3000000; }
        if (caseNum == 17) { i_CasePrice = 700000; }
        Debug.Log("Case num = " + caseNum + " i_casePrice = " + i_CasePrice);

        MultipliedPrice = i_CasePrice;

        CasePriceText.text = "Цена: " + i_CasePrice;

        MultiplyCasesObj.GetComponent<MultiplyCases>().MultiPlyX1();
        // Money is checked only at this moment; the binding is not revisited until this method or
        // DemonstrationMultiply runs again.
        if (MoneyNums.Money >= i_CasePrice)
        {
            ButtonBuy.GetComponent<Button>().onClick.AddListener(() => { OpenCase(caseNum); });
        }

        else
        {
            ButtonBuy.GetComponent<Button>().onClick.RemoveAllListeners();
            Home.SetActive(true);
            Demonstration.SetActive(false);
            foreach (Transform t in DemonstrationItems.transform)
            {
                Destroy(t.gameObject);
            }
        }
        Demonstration.SetActive(true);
        Home.SetActive(false);

        // ws is indexed by case number, so caseNum must lie within its length or the tier loops
        // below throw.
        WSprites[] caseAsset = Roullete.GetComponent<CaseScript>().ws;

        Roullete.GetComponent<CaseScript>().currentCase = caseNum;
        Roullete.GetComponent<CaseScript>().SimulateCases();
        Roullete.SetActive(true);
        // Removes the previous case's tiles before the three tier loops add the new ones.
        foreach (Transform t in DemonstrationItems.transform)
        {
            Destroy(t.gameObject);
        }

        for (int i = 0; i < caseAsset[caseNum].Low.Length; i++)
        {
            GameObject SpawnDemonstration = Instantiate(DemonstrationObj);
            SpawnDemonstration.transform.SetParent(DemonstrationItems.transform);
            SpawnDemonstration.transform.localScale = new Vector2(1, 1);

            Image ItemObjImage = SpawnDemonstration.GetComponent<Image>();

            ItemObjImage.sprite = caseAsset[caseNum].Low[i].GameImage;

            // While CaseScript.JackPot is set, the price is hidden behind placeholder text;
            // otherwise it shows ItemPrice with a ruble sign. The same rule is repeated for each
            // tier.
            if (CaseScript.JackPot)
            {
                Text SpawnedPriceText = SpawnDemonstration.transform.GetChild(0).GetChild(0).GetComponent<Text>();
                SpawnedPriceText.text = "?????";

            }

            else
            {
                Text SpawnedPriceText = SpawnDemonstration.transform.GetChild(0).GetChild(0).GetComponent<Text>();
                SpawnedPriceText.text = caseAsset[caseNum].Low[i].ItemPrice + "₽";

            }
        }

        for (int i = 0; i < caseAsset[caseNum].Normal.Length; i++)
        {
            GameObject SpawnDemonstration = Instantiate(DemonstrationObj);
            SpawnDemonstration.transform.SetParent(DemonstrationItems.transform);
            SpawnDemonstration.transform.localScale = new Vector2(1, 1);

            Image ItemObjImage = SpawnDemonstration.GetComponent<Image>();

            ItemObjImage.sprite = caseAsset[caseNum].Normal[i].GameImage;

            if (CaseScript.JackPot)
            {
                Text SpawnedPriceText = SpawnDemonstration.transform.GetChild(0).GetChild(0).GetComponent<Text>();
                SpawnedPriceText.text = "?????";

            }

            else
            {
                Text SpawnedPriceText = SpawnDemonstration.transform.GetChild(0).GetChild(0).GetComponent<Text>();
                SpawnedPriceText.text = caseAsset[caseNum].Normal[i].ItemPrice + "₽";

            }
        }

        for (int i = 0; i < caseAsset[caseNum].Good.Length; i++)
        {
            GameObject SpawnDemonstration = Instantiate(DemonstrationObj);
            SpawnDemonstration.transform.SetParent(DemonstrationItems.transform);
            SpawnDemonstration.transform.localScale = new Vector2(1, 1);
            Image ItemObjImage = SpawnDemonstration.GetComponent<Image>();

            ItemObjImage.sprite = caseAsset[caseNum].Good[i].GameImage;

            if (CaseScript.JackPot)
            {
                Text SpawnedPriceText = SpawnDemonstration.transform.GetChild(0).GetChild(0).GetComponent<Text>();
                SpawnedPriceText.text = "?????";

            }

            else
            {
                Text SpawnedPriceText = SpawnDemonstration.transform.GetChild(0).GetChild(0).GetComponent<Text>();
                SpawnedPriceText.text = caseAsset[caseNum].Good[i].ItemPrice + "₽";

            }
        }
    }

    /// <summary>
    /// Also resets TakeItHelper.IsX2Case and CaseScript.JackPot, so the next DemonstrationOpen
    /// starts with prices shown and no X2 mode.
    /// </summary>
    public void Cancel()
    {
        if (isRoulleteSimulate == false)
        {
            TakeItHelper.IsX2Case = false;
            ButtonBuy.GetComponent<Button>().onClick.RemoveAllListeners();
            Roullete.SetActive(false);
            CaseScript.JackPot = false;
            Home.SetActive(true);
            Header.SetActive(true);
            Demonstration.SetActive(false);
            foreach (Transform t in DemonstrationItems.transform)
            {
                Destroy(t.gameObject);
            }
        }
    }
}
