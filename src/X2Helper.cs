/*
 * Runs a double-or-nothing item roulette: the player stakes inventory items, spins a reel of X2
 * and Stone tiles, and on an X2 tile each staked entry is added to the inventory twice.
 * AddItemMenuOpen fills the picker from the inventory, X2ItemInfo.SelectItem moves picks into
 * X2DemonstrationObjPanel, AddItems turns those picks into stake entries and hands them to the
 * inventory's DeleteInventoryItems, and StartX2 builds the reel through SimulatePlayers. Update
 * then drives RoulleteStart every frame until the reel stops on a tile. The static
 * JackpotHelper.roulleteStarted works as a lock shared with X2ItemInfo, and CancelAddedItems
 * returns a stake that has not been spun.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class X2Helper : MonoBehaviour
{
    public GameObject AddItemMenu;
    public GameObject X2Menu;
    public GameObject AddItemPanel;
    public GameObject PlayerInfoObj;
    public GameObject InventoryContentObj;
    public GameObject Inventory;
    public GameObject X2RoulleteItem;
    public GameObject Header;
    public GameObject ScrollPanel;

    public GameObject WinPlayerPanel;
    public GameObject SelectedItemsPanel;
    public GameObject RoulleteObj;

    public Sprite PlayerImage;
    /// <summary>
    /// Current stake as "name;price" entries, with unused slots holding string.Empty; when the reel
    /// stops on X2, each non-empty entry is added to the inventory twice.
    /// </summary>
    public string[] AllAddedItems;
    /// <summary>
    /// Holds the same entries as AllAddedItems and serves only as the refund list for
    /// CancelAddedItems; it is emptied once a spin is paid, so that refund has nothing left to
    /// return.
    /// </summary>
    public string[] AllPlayerAddedItems;
    public GameObject X2Stats;
    public GameObject X2ItemObj;
    public GameObject X2DemonstrationObjPanel;
    public GameObject X2ItemInfoObj;
    /// <summary>
    /// ac[0] is the tick played as each new tile passes the pointer and ac[1] the sound when the
    /// reel stops, so both indexes must exist.
    /// </summary>
    public AudioClip[] ac;
    AudioSource _as;
    public Sprite X2Img;
    public Sprite StoneImg;
    /// <summary>
    /// Write positions into AllAddedItems and AllPlayerAddedItems; AddItems resets both to 0 around
    /// each fill.
    /// </summary>
    int indexAllAdded = 0;
    int indexPlayerAdded = 0;

    /// <summary>
    /// Hash code, as a string, of the tile that last played the tick, so the tick plays once per
    /// tile instead of once per frame.
    /// </summary>
    string IndexHit;
    /// <summary>
    /// True while the reel is moving, and RoulleteStart does nothing otherwise; being static, it is
    /// shared by every X2Helper.
    /// </summary>
    public static bool openCase = false;
    /// <summary>
    /// Set only by AddItems once a stake is recorded; cleared by CancelAddedItems and when a spin
    /// resolves.
    /// </summary>
    bool canStartX2 = false;
    bool wasPlayed = false;
    PlayerInfo playerInfo;
    public Image WinsImage;

    InventoryHelper invent;
    /// <summary>
    /// Reel offsets cached in Start and restored by WinPanelClose, because RoulleteStart moves
    /// ScrollPanel with Translate and leaves it wherever it stopped.
    /// </summary>
    Vector2 ScrollPanelPos;
    Vector2 ScrollPanelRight;

    /// <summary>
    /// Rate in units per second at which the reel speed eases toward 0; SimulatePlayers rerolls it
    /// for each spin.
    /// </summary>
    private float velocity = 3;
    /// <summary>
    /// Negative values move the reel left; RoulleteStart eases this toward 0, and the reel counts
    /// as stopped only when it reaches exactly 0.
    /// </summary>
    private float scrollSpeed = -20;
    public float ScrollSpeed
    {
        //변경 가능한 프로퍼티
        get { return scrollSpeed; }
        set { scrollSpeed = value; }
    }
    void Start()
    {
        ScrollPanelPos = ScrollPanel.GetComponent<RectTransform>().offsetMin;
        ScrollPanelRight = ScrollPanel.GetComponent<RectTransform>().offsetMax;
        playerInfo = PlayerInfoObj.GetComponent<PlayerInfo>();
        invent = Inventory.GetComponent<InventoryHelper>();
        _as = gameObject.GetComponent<AudioSource>();

    }

    public void StartX2()
    {
        // Only AddItems sets canStartX2, so a spin cannot start with nothing staked. Taking
        // the lock here blocks a second start while the reel runs.
        if (canStartX2 && !JackpotHelper.roulleteStarted)
        {
            JackpotHelper.roulleteStarted = true;
            SimulatePlayers();

        }
    }

    void Update()
    {
        RoulleteStart();



        // Pressing L sets MoneyNums.Money to 200 on any frame, whatever screen is showing.
        if (Input.GetKeyDown(KeyCode.L))
        {

            MoneyNums.Money = 200;

        }

    }
    /// <summary>
    /// Open the add item panel
    /// </summary>
    public void AddItemMenuOpen()
    {
        // Opening the picker takes the shared lock, so StartX2 refuses to spin while items are
        // being chosen; AddItems or CancelAddedItems releases it.
        if (!JackpotHelper.roulleteStarted)
        {
            JackpotHelper.roulleteStarted = true;
            AddItemMenu.SetActive(true);
            X2Menu.SetActive(false);
            AddAllItemsAtInventory();
        }
    }


    /// <summary>
    /// add all player items to the add item panel
    /// </summary>
    void AddAllItemsAtInventory()
    {
        PlayerImage = playerInfo.PlayerImage;
        int inventoryItemLength = InventoryContentObj.transform.childCount;
        Debug.Log("a = " + inventoryItemLength);


        // Destroy takes effect at the end of the frame, so the old rows still exist while the new
        // ones are appended below, and are gone by the next frame.
        foreach (Transform i in AddItemPanel.transform)
        {
            Destroy(i.gameObject);
        }

        // Builds one row per inventory child, copying its sprite, ItemName and Price; each child
        // must carry an Image and a SellGame, and the X2ItemObj prefab needs an Image as child 0
        // and a Text under child 1. The inventory itself is not changed here.
        for (int i = 0; i < inventoryItemLength; i++)
        {

            GameObject obj = Instantiate(X2ItemObj, AddItemPanel.transform.position, Quaternion.identity);
            obj.transform.SetParent(AddItemPanel.transform);
            obj.transform.localScale = new Vector3(1, 1, 1);

            Image itemImg = obj.transform.GetChild(0).GetComponent<Image>();
            X2ItemInfo itemInfo = obj.transform.GetComponent<X2ItemInfo>();
            Text itemPrice = obj.transform.GetChild(1).GetChild(0).GetComponent<Text>();

            Image invImg = InventoryContentObj.transform.GetChild(i).GetComponent<Image>();
            SellGame invSellGame = InventoryContentObj.transform.GetChild(i).GetComponent<SellGame>();


            itemImg.sprite = invImg.sprite;
            itemInfo.ItemName = invSellGame.ItemName;
            itemInfo.ItemPrice = invSellGame.Price;
            itemPrice.text = invSellGame.Price.ToString();
        }
    }

    /// <summary>
    /// Cancel adding items
    /// </summary>
    public void CancelAddedItems()
    {
        // Releases the lock and resets the shared pick counters, so the picker and the X2 menu
        // start from zero next time.
        JackpotHelper.roulleteStarted = false;
        canStartX2 = false;
        X2Menu.SetActive(true);
        AddItemMenu.SetActive(false);
        X2ItemInfo.ItemsSelected = 0;
        X2MoneySetHelper.ItemsAdded = 0;
        for (int i = 0; i < AllAddedItems.Length; i++)
        {
            AllAddedItems[i] = string.Empty;
        }
        // Entries still in AllPlayerAddedItems are a stake that AddItems recorded but no spin has
        // paid, so each one is handed back to the inventory through AddNewItemInventory before its
        // slot is cleared.
        for (int i = 0; i < AllPlayerAddedItems.Length; i++)
        {
            if (AllPlayerAddedItems[i] != string.Empty)
            {
                invent.AddNewItemInventory(AllPlayerAddedItems[i]);
            }
            AllPlayerAddedItems[i] = string.Empty;
        }

        foreach (Transform i in SelectedItemsPanel.transform)
        {
            Destroy(i.gameObject);
        }

        foreach (Transform i in X2DemonstrationObjPanel.transform)
        {
            Destroy(i.gameObject);
        }
        SaveGame.SaveMoney();

    }

    /// <summary>
    /// Add all items to spin
    /// </summary>
    public void AddItems()
    {


        int childs = X2DemonstrationObjPanel.transform.childCount;

        // With nothing picked, the call does nothing, leaving the picker open and the lock still
        // held.
        if (childs > 0)
        {
            indexAllAdded = 0;
            // Releases the lock taken by AddItemMenuOpen so that StartX2 can run.
            JackpotHelper.roulleteStarted = false;
            X2MoneySetHelper.ItemsAdded = 0;
            // Both arrays are rebuilt from scratch from the current picks, so an earlier stake is
            // dropped instead of merged.
            for (int i = 0; i < AllAddedItems.Length; i++)
            {
                AllAddedItems[i] = string.Empty;
            }

            for (int i = 0; i < AllPlayerAddedItems.Length; i++)
            {
                AllPlayerAddedItems[i] = string.Empty;
            }


            foreach (Transform i in SelectedItemsPanel.transform)
            {
                Destroy(i.gameObject);
            }

            X2Menu.SetActive(true);

            // Writes from index 0 up to childs - 1, so each array needs at least as many slots as
            // there are picks; SelectItem caps the picks at 10.
            for (int i = 0; i < childs; i++)
            {

                GameObject selObj = Instantiate(X2ItemInfoObj, SelectedItemsPanel.transform.position, Quaternion.identity);
                selObj.transform.SetParent(SelectedItemsPanel.transform);
                selObj.transform.localScale = new Vector3(1, 1, 1);

                Text selObjItemName = selObj.transform.GetChild(0).GetComponent<Text>();
                Text selObjItemPrs = selObj.transform.GetChild(1).GetComponent<Text>();
                Image SelObjImage = selObj.transform.GetChild(2).GetComponent<Image>();

                SelectedJackpotItemHelper jackItem = X2DemonstrationObjPanel.transform.GetChild(i).GetComponent<SelectedJackpotItemHelper>();
                Image jackImg = X2DemonstrationObjPanel.transform.GetChild(i).GetComponent<Image>();

                selObjItemName.text = jackItem.ItemName;
                selObjItemPrs.text = jackItem.ItemPrice.ToString();
                SelObjImage.sprite = jackImg.sprite;


                // Both arrays get the same entry; for a pick named Sword priced 50 it is
                // "Sword;50".
                AllAddedItems[indexAllAdded] = jackItem.ItemName + ";" + jackItem.ItemPrice;
                AllPlayerAddedItems[indexPlayerAdded] = jackItem.ItemName + ";" + jackItem.ItemPrice;

                indexPlayerAdded++;


                X2MoneySetHelper.ItemsAdded++;
                indexAllAdded++;
                AddItemMenu.SetActive(false);
            }
            indexPlayerAdded = 0;
            canStartX2 = true;
            // Hands the whole AllAddedItems array to the inventory's DeleteInventoryItems,
            // including the empty slots after the last pick.
            invent.DeleteInventoryItems(AllAddedItems);
        }
    }

    /// <summary>
    /// Called from X2WinPanelClose.OnMouseDown: it puts the reel back at the offsets saved in Start
    /// so the next spin starts from the same place, then swaps the roulette view for the stats
    /// view.
    /// </summary>
    public void WinPanelClose()
    {
        WinPlayerPanel.SetActive(false);
        RectTransform rectTransform = ScrollPanel.GetComponent<RectTransform>();
        rectTransform.offsetMin = ScrollPanelPos;
        rectTransform.offsetMax = ScrollPanelRight;
        RoulleteObj.SetActive(false);
        X2Stats.SetActive(true);
    }


    /// <summary>
    /// Called every frame from Update. The tile crossing the vertical line at world x = 0 is the
    /// one under the pointer, and whichever tile is there when the speed reaches 0 decides the
    /// result.
    /// </summary>
    void RoulleteStart()
    {
        if (openCase)
        {
            // MoveTowards never overshoots 0, so the speed lands on exactly 0 and the equality
            // test below can succeed; for example, with velocity 1.5 a reel starting at -10 stops
            // after about 6.7 seconds.
            scrollSpeed = Mathf.MoveTowards(scrollSpeed, 0, velocity * Time.deltaTime);
            ScrollPanel.transform.Translate(new Vector2(ScrollSpeed, 0) * Time.deltaTime);
            // Casts from (0, -1) straight up with no distance limit, so only the first collider
            // above that point on the line x = 0 counts.
            RaycastHit2D hit = Physics2D.Raycast(Vector2.down, Vector2.up);

            if (hit.collider != null)
            {
                if (scrollSpeed == 0)
                {
                    Debug.Log(hit.collider.gameObject.name);
                    string itemName = hit.collider.gameObject.GetComponent<X2RoulleteInfo>().ItemName;
                    _as.PlayOneShot(ac[1]);
                    // Clearing openCase ends the spin, so this payout branch runs once per spin.
                    openCase = false;
                    JackpotHelper.roulleteStarted = false;
                    canStartX2 = false;
                    X2MoneySetHelper.ItemsAdded = 0;
                    InventoryHelper inventory = Inventory.GetComponent<InventoryHelper>();
                    // Only an X2 tile pays, adding each non-empty stake entry to the inventory
                    // twice; a Stone tile adds nothing.
                    if (itemName == "X2")
                    {
                        for (int i = 0; i < AllAddedItems.Length; i++)
                        {
                            if (AllAddedItems[i] != string.Empty)
                            {
                                inventory.AddNewItemInventory(AllAddedItems[i]);
                                inventory.AddNewItemInventory(AllAddedItems[i]);
                            }

                        }

                    }
                    X2Menu.SetActive(true);

                    WinPlayerPanel.SetActive(true);
                    WinsImage.sprite = hit.collider.gameObject.GetComponent<Image>().sprite;
                    // The round is paid, so its stake can no longer be refunded or staked again.
                    X2ItemInfo.ItemsSelected = 0;
                    for (int i = 0; i < AllPlayerAddedItems.Length; i++)
                    {
                        AllPlayerAddedItems[i] = string.Empty;
                    }
                    // The picks are destroyed here, but AllAddedItems stays filled until
                    // X2WinPanelClose clears it.
                    foreach (Transform i in X2DemonstrationObjPanel.transform)
                    {
                        Destroy(i.gameObject);
                    }
                    SaveGame.SaveMoney();
                }
                else if (!wasPlayed)
                {

                    // While the reel is still moving, the tick plays on the first frame a new tile
                    // comes under the pointer, and that tile is remembered.
                    Debug.Log("PlayMus");
                    _as.PlayOneShot(ac[0]);
                    IndexHit = hit.collider.gameObject.GetHashCode().ToString();
                    wasPlayed = true;
                }

                // A different tile under the pointer re-arms the tick for the next frame.
                if (IndexHit != hit.collider.gameObject.GetHashCode().ToString())
                {
                    wasPlayed = false;
                }



            }
            else
            {
                // With no tile under the pointer, this pushes the speed back toward -5 by the same
                // step the first MoveTowards took toward 0, so inside a gap the two cancel: with a
                // step of 0.025, -0.2 becomes -0.175 and then -0.2 again, and the reel keeps
                // drifting toward the next tile.
                if (scrollSpeed < 4)
                {
                    scrollSpeed = Mathf.MoveTowards(scrollSpeed, -5, velocity * Time.deltaTime);

                }
            }
        }

    }

    /// <summary>
    /// Rebuilds the reel with 50 tiles in the repeating order X2, Stone, Stone, which gives 17 X2
    /// tiles and 33 Stone tiles, then starts the spin.
    /// </summary>
    void SimulatePlayers()
    {
        foreach (Transform i in ScrollPanel.transform)
        {
            Destroy(i.gameObject);
        }

        // Cycles 0 → 1 → 2 → 0: a 0 makes an X2 tile and a 1 or 2 makes a Stone tile, so i = 0
        // gives X2, i = 1 and 2 give Stone, and i = 3 gives X2 again.
        int StoneOrX = 0;

        for (int i = 0; i < 50; i++)
        {
            int Num = UnityEngine.Random.Range(0, 100);



            if (StoneOrX == 0)
            {


                StoneOrX = StoneOrX + 1;


                GameObject obj;
                obj = Instantiate(X2RoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(ScrollPanel.transform);
                obj.transform.localScale = new Vector2(1, 1);

                Image objImg;
                X2RoulleteInfo objInfo;

                objImg = obj.GetComponent<Image>();
                objInfo = obj.GetComponent<X2RoulleteInfo>();

                objInfo.ItemName = "X2";
                objImg.sprite = X2Img;
            }

            else if (StoneOrX > 0)
            {

                StoneOrX = StoneOrX + 1;

                if (StoneOrX == 3)
                {
                    StoneOrX = 0;
                }

                GameObject obj;
                obj = Instantiate(X2RoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(ScrollPanel.transform);
                obj.transform.localScale = new Vector2(1, 1);

                Image objImg;
                X2RoulleteInfo objInfo;

                objImg = obj.GetComponent<Image>();
                objInfo = obj.GetComponent<X2RoulleteInfo>();

                objInfo.ItemName = "Stone";
                objImg.sprite = StoneImg;
            }

        }
        X2Stats.SetActive(false);
        RoulleteObj.SetActive(true);
        Header.SetActive(false);
        openCase = true;
        // Every spin starts at speed -10 with a random easing rate between 1.2 and 1.7, so it
        // stops after about 5.9 to 8.3 seconds, roughly 29 to 42 units along; that random stopping
        // point decides which tile ends under the pointer.
        scrollSpeed = -10;
        velocity = UnityEngine.Random.Range(1.2f, 1.7f);
    }

    void RestartRoullete()
    {
        X2Menu.SetActive(true);
        AddItemMenu.SetActive(false);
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


        foreach (Transform i in SelectedItemsPanel.transform)
        {
            Destroy(i.gameObject);
        }

        foreach (Transform i in X2DemonstrationObjPanel.transform)
        {
            Destroy(i.gameObject);
        }
    }

}
