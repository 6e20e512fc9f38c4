/*
 * Runs an "X2" double-or-nothing roulette over inventory items. It has two entry paths. In the
 * first, OpenDemonstrationOfCase and AddAllItemsAtInventory copy the whole inventory into
 * AllAddedItems and SimulateX2Case fills the strip; the buy button then removes those items and
 * starts the spin. In the second, AddItems copies the items placed in X2DemonstrationObjPanel,
 * removes them from the inventory, and StartX2 builds a strip through SimulatePlayers. Update
 * drives RoulleteStart every frame while the shared static openCase is true; an X2 result adds
 * each stored item back twice.
 */
using UnityEngine;
using UnityEngine.UI;

public class X2CaseHelper : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance and other scripts see one flag; RoulleteStart scrolls only while
    /// it is true and clears it when the strip stops.
    /// </summary>
    public static bool openCase = false;
    public GameObject Background;
    public GameObject Demonstration;
    public GameObject DemonstrationObj;
    public GameObject DemonstrationItems;
    public GameObject ButtonBuy;
    public GameObject AddItemPanel;
    public GameObject PlayerInfoObj;
    public GameObject InventoryContentObj;
    public GameObject Inventory;
    public GameObject X2RoulleteItem;
    public GameObject Header;
    public GameObject ScrollPanel;
    public GameObject WinPlayerPanel;
    public Text WinItemText;
    public GameObject SelectedItemsPanel;
    public GameObject RoulleteObj;
    public Sprite PlayerImage;
    /// <summary>
    /// Entries have the form "name;price". AddAllItemsAtInventory resizes it to the inventory's
    /// child count, but AddItems writes into it as is, so it must be at least as long as the number
    /// of selected items.
    /// </summary>
    public string[] AllAddedItems;
    public string[] AllPlayerAddedItems;
    /// <summary>
    /// Signed horizontal speed of the strip in units per second; negative values move it left.
    /// </summary>
    public float ScrollSpeed
    {
        get
        {
            return scrollSpeed;
        }
        set
        {
            scrollSpeed = value;
        }
    }
    public GameObject X2Stats;
    public GameObject X2ItemObj;
    public GameObject X2DemonstrationObjPanel;
    public GameObject X2ItemInfoObj;

    [Header("Another Obj")]
    public GameObject Roullete;
    public GameObject Home;
    public GameObject MultiplyObjects;

    public Text CasePriceText;

    public GameObject X2CaseInventNotItemText;
    public GameObject X2CaseNotPromoActivetText;

    public AudioClip[] ac;
    private AudioSource _as;

    public Sprite X2Img;
    public Sprite X2EmptyImg;
    public Sprite StoneImg;

    int indexAllAdded;
    int indexPlayerAdded;

    /// <summary>
    /// String form of the hash code of the slot last under the ray, used with wasPlayed so the tick
    /// sound plays once per slot passing.
    /// </summary>
    string IndexHit;
    bool canStartX2;
    bool wasPlayed;
    PlayerInfo playerInfo;

    InventoryHelper invent;
    public Image WinsImage;

    /// <summary>
    /// Scroll panel offsets taken in Start, written back after each spin so the next strip starts
    /// from the same place.
    /// </summary>
    Vector2 ScrollPanelPos;
    Vector2 ScrollPanelRight;
    private Animator _x2CaseAnim;

    /// <summary>
    /// Rate in units per second squared at which scrollSpeed eases to zero; each spin picks it in
    /// 1.2–1.7.
    /// </summary>
    private float velocity = 3f;
    private float scrollSpeed = -20f;

    void Start()
    {
        // Captured before any spin moves the panel; WinPanelClose and the result branch of
        // RoulleteStart depend on these values.
        ScrollPanelPos = ScrollPanel.GetComponent<RectTransform>().offsetMin;
        ScrollPanelRight = ScrollPanel.GetComponent<RectTransform>().offsetMax;
        invent = Inventory.GetComponent<InventoryHelper>();
        _as = gameObject.GetComponent<AudioSource>();
        _x2CaseAnim = X2CaseInventNotItemText.gameObject.GetComponent<Animator>();
    }

    /// <summary>
    /// Opens the all-inventory mode only when the promo flag holds the exact string "true" and the
    /// inventory has at least one item. Otherwise it shows a copy of the matching message under
    /// Background and destroys it after 2 seconds.
    /// </summary>
    public void OpenDemonstrationOfCase()
    {
        int childInventory = InventoryContentObj.transform.childCount;

        if (PromoCodeHelper.isPromoX2CaseActivate == "true")
        {
            if (childInventory > 0)
            {
                TakeItHelper.IsX2Case = true;
                Demonstration.SetActive(true);
                Home.SetActive(false);
                AddAllItemsAtInventory();
            }
            else
            {
                GameObject obj = Instantiate(X2CaseInventNotItemText, Background.transform.position, Quaternion.identity);
                obj.transform.SetParent(Background.transform);
                obj.transform.localScale = new Vector3(1f, 1f, 1f);
                obj.SetActive(true);
                Destroy(obj, 2f);
            }
        }
        else
        {
            GameObject obj = Instantiate(X2CaseNotPromoActivetText, Background.transform.position, Quaternion.identity);
            obj.transform.SetParent(Background.transform);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);
            obj.SetActive(true);
            Destroy(obj, 2f);
        }
    }

    /// <summary>
    /// Runs only after AddItems has set canStartX2, and only while the shared
    /// JackpotHelper.roulleteStarted guard is false; setting it blocks a second start until a
    /// result or cancel clears it.
    /// </summary>
    public void StartX2()
    {
        if (canStartX2 == true)
        {
            if(JackpotHelper.roulleteStarted == false)
            {
                JackpotHelper.roulleteStarted = true;
                SimulatePlayers();
            }
        }
    }

    void Update()
    {
        // Called each frame, but it does nothing unless openCase is true.
        RoulleteStart();
        // Pressing Q rebuilds the demonstration and strip from the current inventory, just as the
        // promo path does.
        if (Input.GetKeyDown(KeyCode.Q))
        {
            AddAllItemsAtInventory();
        }

    }

    public void TakeIt()
    {
    }

    /// <summary>
    /// Gives scrollSpeed a start of -10 and a random velocity. With velocity 1.5, the spin lasts
    /// about 10 / 1.5 ≈ 6.7 seconds.
    /// </summary>
    void AddAllItemsAtInventory()
    {
        scrollSpeed = -10f;
        velocity = UnityEngine.Random.Range(1.2f, 1.7f);

        indexAllAdded = 0;
        int inventChild = InventoryContentObj.transform.childCount;
        Debug.Log("a = " + inventChild);
        // Sized to the current inventory, so entries from an earlier, longer run cannot linger.
        AllAddedItems = new string[inventChild];

        for (int n = 0; n < AllAddedItems.Length; n++)
        {
            AllAddedItems[n] = string.Empty;
        }

        for (int i = 0; i < inventChild; i++)
        {
            Debug.Log("aa");
            GameObject obj = Instantiate(DemonstrationObj, DemonstrationItems.transform.position, Quaternion.identity);
            obj.transform.SetParent(DemonstrationItems.transform);
            obj.transform.localScale = new Vector3(1f, 1f, 1f);

            Image objImg = obj.GetComponent<Image>();
            // The prefab is expected to hold its price label at child 0 of child 0.
            Text objText = obj.transform.GetChild(0).GetChild(0).GetComponent<Text>();

            Image inventItemImg = InventoryContentObj.transform.GetChild(i).GetComponent<Image>();
            // Child i of the inventory must carry both an Image and a SellGame component; the
            // stored string uses SellGame's name and price.
            SellGame itemInfo = InventoryContentObj.transform.GetChild(i).GetComponent<SellGame>();

            objImg.sprite = inventItemImg.sprite;
            objText.text = itemInfo.Price.ToString();

            AllAddedItems[indexAllAdded] = itemInfo.ItemName + ";" + itemInfo.Price;
            indexAllAdded++;
        }

        // Builds the strip and points the buy button at OpenCaseAllOrNothing; inventory items are
        // not removed until that button is pressed.
        SimulateX2Case();

        CasePriceText.text = "Все или ничего";
        Demonstration.SetActive(true);
        Home.SetActive(false);
        Roullete.SetActive(true);
        MultiplyObjects.SetActive(false);

        for (int i = 0; i < AllAddedItems.Length; i++)
        {
            Debug.Log("FFFFFFFFFFFFFFFf =" + AllAddedItems[i]);
        }
    }

    /// <summary>
    /// Fills the strip with 50 slots in alternating order. itemX2 goes 0 → X2, then 1 → 2, which
    /// places a Stone and resets to 0, so there are 25 X2 and 25 Stone slots. The slot's first
    /// child is hidden, and Stone slots use X2EmptyImg.
    /// </summary>
    void SimulateX2Case()
    {
        foreach (Transform obj in ScrollPanel.transform)
        {
            Destroy(obj.gameObject);
        }
        int itemX2 = 0;
        for (int i = 0; i < 50; i++)
        {

            int j = UnityEngine.Random.Range(0, 100);

            if (itemX2 == 0)
            {
                itemX2++;
                GameObject obj = Instantiate(X2RoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(ScrollPanel.transform);
                obj.transform.localScale = new Vector2(1f, 1f);
                obj.transform.GetChild(0).gameObject.SetActive(false);
                Image objImg = obj.GetComponent<Image>();
                X2RoulleteInfo objInfo = obj.GetComponent<X2RoulleteInfo>();
                objInfo.ItemName = "X2";
                objImg.sprite = X2Img;
            }
            else if (itemX2 > 0)
            {
                itemX2++;

                if(itemX2 == 2)
                {
                    itemX2 = 0;
                }

                GameObject obj = Instantiate(X2RoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(ScrollPanel.transform);
                obj.transform.localScale = new Vector2(1f, 1f);
                obj.transform.GetChild(0).gameObject.SetActive(false);
                Image objImg = obj.GetComponent<Image>();
                X2RoulleteInfo objInfo = obj.GetComponent<X2RoulleteInfo>();
                objInfo.ItemName = "Stone";
                objImg.sprite = X2EmptyImg;
            }
        }

        // Existing listeners are removed first so that repeated opens do not stack handlers and
        // fire several spins per click.
        ButtonBuy.GetComponent<Button>().onClick.RemoveAllListeners();
        ButtonBuy.GetComponent<Button>().onClick.AddListener(() => { OpenCaseAllOrNothing(); });
        Header.SetActive(false);
    }

    /// <summary>
    /// Removes every item in AllAddedItems from the inventory before the spin starts. Only an X2
    /// result in RoulleteStart gives them back, doubled.
    /// </summary>
    void OpenCaseAllOrNothing()
    {
        Debug.Log("12FF");
        DemonstrationHelper.isRoulleteSimulate = true;
        invent.DeleteInventoryItems(AllAddedItems);

        openCase = true;
    }

    /// <summary>
    /// Clears the shared counters and returns each non-empty entry of AllPlayerAddedItems to the
    /// inventory, since AddItems had already removed them. It then empties both arrays and the two
    /// panels and saves.
    /// </summary>
    public void CancelAddedItems()
    {
        JackpotHelper.roulleteStarted = false;
        X2ItemInfo.ItemsSelected = 0;
        X2MoneySetHelper.ItemsAdded = 0;

        for (int i = 0; i < AllAddedItems.Length; i++)
        {
            AllAddedItems[i] = string.Empty;
        }

        for (int i = 0; i < AllPlayerAddedItems.Length; i++)
        {
            if (AllPlayerAddedItems[i] != string.Empty)
            {
                invent.AddNewItemInventory(AllPlayerAddedItems[i]);
            }
            AllPlayerAddedItems[i] = string.Empty;
        }

        foreach (Transform obj in SelectedItemsPanel.transform)
        {
            Destroy(obj.gameObject);
        }

        foreach (Transform obj in X2DemonstrationObjPanel.transform)
        {
            Destroy(obj.gameObject);
        }
        SaveGame.SaveMoney();
    }

    /// <summary>
    /// Does nothing if no items were placed in X2DemonstrationObjPanel. Otherwise it rebuilds
    /// SelectedItemsPanel and records each item in both arrays. It then removes those items from
    /// the inventory and sets canStartX2 for StartX2.
    /// </summary>
    public void AddItems()
    {
        int children = X2DemonstrationObjPanel.transform.childCount;
        if (children > 0)
        {
            indexAllAdded = 0;
            JackpotHelper.roulleteStarted = false;
            X2MoneySetHelper.ItemsAdded = 0;

            for (int n = 0; n < AllAddedItems.Length; n++)
            {
                AllAddedItems[n] = string.Empty;
            }

            for (int n = 0; n < AllPlayerAddedItems.Length; n++)
            {
                AllPlayerAddedItems[n] = string.Empty;
            }

            foreach (Transform obj in SelectedItemsPanel.transform)
            {
                Destroy(obj.gameObject);
            }

            for (int i = 0; i < children; i++)
            {
                GameObject obj = Instantiate(X2ItemInfoObj, SelectedItemsPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(SelectedItemsPanel.transform);
                obj.transform.localScale = new Vector3(1f, 1f, 1f);

                Text objNameText = obj.transform.GetChild(0).GetComponent<Text>();
                Text objPriceText = obj.transform.GetChild(1).GetComponent<Text>();
                Image objImg = obj.transform.GetChild(2).GetComponent<Image>();

                // Each child of X2DemonstrationObjPanel needs a SelectedJackpotItemHelper for its
                // name and price and an Image for its sprite.
                SelectedJackpotItemHelper objSelected = X2DemonstrationObjPanel.transform.GetChild(i).GetComponent<SelectedJackpotItemHelper>();
                Image objSelectedImg = X2DemonstrationObjPanel.transform.GetChild(i).GetComponent<Image>();

                objNameText.text = objSelected.ItemName;
                objPriceText.text = objSelected.ItemPrice.ToString();
                objImg.sprite = objSelectedImg.sprite;

                AllAddedItems[indexAllAdded] = objSelected.ItemName + ";" + objSelected.ItemPrice;

                AllPlayerAddedItems[indexPlayerAdded] = objSelected.ItemName + ";" + objSelected.ItemPrice;
                indexPlayerAdded++;

                X2MoneySetHelper.ItemsAdded++;
                indexAllAdded++;
            }
            // Reset after the loop so the next AddItems writes AllPlayerAddedItems from index 0
            // again.
            indexPlayerAdded = 0;
            canStartX2 = true;

            for (int i = 0; i < AllAddedItems.Length; i++)
            {
                Debug.Log("FFFFFFFFFFFFFFFf =" + AllAddedItems[i]);
            }

            invent.DeleteInventoryItems(AllAddedItems);
        }
    }

    /// <summary>
    /// Hides the result, puts the strip back at the offsets captured in Start, and shows the stats
    /// panel again.
    /// </summary>
    public void WinPanelClose()
    {
        WinPlayerPanel.SetActive(false);
        RectTransform ScrollPanelRect = ScrollPanel.GetComponent<RectTransform>();
        ScrollPanelRect.offsetMin = ScrollPanelPos;
        ScrollPanelRect.offsetMax = ScrollPanelRight;
        RoulleteObj.SetActive(false);
        X2Stats.SetActive(true);
    }

    /// <summary>
    /// Eases scrollSpeed toward zero and moves the strip each frame. A ray cast upward from (0, -1)
    /// finds the slot that crosses that point.
    /// </summary>
    void RoulleteStart()
    {
        if (openCase == true)
        {
            scrollSpeed = Mathf.MoveTowards(scrollSpeed, 0, velocity * Time.deltaTime);
            ScrollPanel.transform.Translate(new Vector2(ScrollSpeed, 0) * Time.deltaTime);

            RaycastHit2D hit = Physics2D.Raycast(Vector2.down, Vector2.up);

            if (hit.collider != null)
            {
                // Exact equality holds because MoveTowards clamps to its target, so the speed
                // lands on 0 rather than near it.
                if (scrollSpeed == 0f)
                {
                    DemonstrationHelper.isRoulleteSimulate = false;
                    Debug.Log(hit.collider.gameObject.name);
                    string itemName = hit.collider.gameObject.GetComponent<X2RoulleteInfo>().ItemName;
                    _as.PlayOneShot(ac[1]);

                    openCase = false;
                    JackpotHelper.roulleteStarted = false;
                    canStartX2 = false;
                    X2MoneySetHelper.ItemsAdded = 0;
                    InventoryHelper invent = Inventory.GetComponent<InventoryHelper>();
                    WinsImage.sprite = hit.collider.gameObject.GetComponent<Image>().sprite;
                    Debug.Log("X2CASESTART11111");
                    WinItemText.text = itemName;
                    // On an X2 result each non-empty stored entry is added twice, doubling the
                    // items taken at the start. A Stone result adds nothing back.
                    if (itemName == "X2")
                    {
                        for (int i = 0; i < AllAddedItems.Length; i++)
                        {
                            if (AllAddedItems[i] != string.Empty)
                            {
                                invent.AddNewItemInventory(AllAddedItems[i]);
                                invent.AddNewItemInventory(AllAddedItems[i]);
                            }
                        }
                    }
                    RectTransform ScrollPanelRect = ScrollPanel.GetComponent<RectTransform>();
                    ScrollPanelRect.offsetMin = ScrollPanelPos;
                    ScrollPanelRect.offsetMax = ScrollPanelRight;
                    WinPlayerPanel.SetActive(true);
                    SaveGame.SaveMoney();
                }
                else
                {
                    // Plays the tick once for each slot; the check on IndexHit below clears
                    // wasPlayed as soon as a different slot is under the ray.
                    if (wasPlayed == false)
                    {
                        Debug.Log("PlayMus");
                        _as.PlayOneShot(ac[0]);
                        IndexHit = hit.collider.gameObject.GetHashCode().ToString();
                        wasPlayed = true;
                    }
                }
                if (IndexHit != hit.collider.gameObject.GetHashCode().ToString())
                {
                    wasPlayed = false;
                }
            }
            // When the ray falls in a gap, this pulls toward -5 at the same rate the earlier step
            // pulls toward 0. Between -5 and 0 the two cancel, so the strip keeps moving and
            // cannot stop on a gap.
            if(hit.collider == null)
            {
                if (scrollSpeed < 4f)
                {
                    scrollSpeed = Mathf.MoveTowards(scrollSpeed, -5f, velocity * Time.deltaTime);
                }
            }
        }
    }

    /// <summary>
    /// Builds the strip for the selected-items path with a one-in-three pattern. itemX2 runs 0 →
    /// X2, 1 → 2 → Stone, 2 → 3 → Stone, then resets, so 50 slots give 17 X2 at indices 0, 3, … 48
    /// and 33 Stone. Then it starts the spin directly.
    /// </summary>
    void SimulatePlayers()
    {
        foreach (Transform obj in ScrollPanel.transform)
        {
            Destroy(obj.gameObject);
        }
        int itemX2 = 0;
        for (int i = 0; i < 50; i++)
        {

            int j = UnityEngine.Random.Range(0, 100);

            if (itemX2 == 0)
            {
                itemX2++;
                GameObject obj = Instantiate(X2RoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(ScrollPanel.transform);
                obj.transform.localScale = new Vector2(1f, 1f);
                Image objImg = obj.GetComponent<Image>();
                X2RoulleteInfo objInfo = obj.GetComponent<X2RoulleteInfo>();
                objInfo.ItemName = "X2";
                objImg.sprite = X2Img;
            }
            else if (itemX2 > 0)
            {
                itemX2++;

                if (itemX2 == 3)
                {
                    itemX2 = 0;
                }

                GameObject obj = Instantiate(X2RoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(ScrollPanel.transform);
                obj.transform.localScale = new Vector2(1f, 1f);
                Image objImg = obj.GetComponent<Image>();
                X2RoulleteInfo objInfo = obj.GetComponent<X2RoulleteInfo>();
                objInfo.ItemName = "Stone";
                objImg.sprite = StoneImg;
            }
        }

        X2Stats.SetActive(false);
        RoulleteObj.SetActive(true);
        Header.SetActive(false);
        openCase = true;

        scrollSpeed = -10f;
        velocity = UnityEngine.Random.Range(1.2f, 1.7f);
    }

    /// <summary>
    /// Clears counters, arrays and both panels like CancelAddedItems, but adds nothing back to the
    /// inventory.
    /// </summary>
    void RestartRoullete()
    {
        X2ItemInfo.ItemsSelected = 0;
        JackPotMoneySetHelper.ItemsAdded = 0;

        for (int i = 0; i < AllAddedItems.Length; i++)
        {
            AllAddedItems[i] = string.Empty;
        }

        for (int i = 0; i < AllPlayerAddedItems.Length; i++)
        {
            AllPlayerAddedItems[i] = string.Empty;
        }

        foreach (Transform obj in SelectedItemsPanel.transform)
        {
            Destroy(obj.gameObject);
        }

        foreach (Transform obj in X2DemonstrationObjPanel.transform)
        {
            Destroy(obj.gameObject);
        }
    }
}
