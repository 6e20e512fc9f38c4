/*
 * Runs a jackpot round in which the player stakes up to ten inventory items against bots that each
 * add ten random catalog items, and a decelerating roulette strip picks the winner. Start loads
 * the item catalog and splits it into five overlapping price buckets, one per difficulty. The UI
 * drives the order: AddItemMenuOpen lists inventory items, JackpotItemInfo.SelectItem stakes them,
 * AddItems commits them, and StartJackpot lets the bots stake through a coroutine that ends in
 * SimulatePlayers. SimulatePlayers builds tiles sized by each stake's share, and Update scrolls
 * them until one stops under a raycast and the winner is paid. The static flags and totals in
 * JackpotHelper and JackPotMoneySetHelper are the state these classes share.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Owns the whole round and its UI panels. The static roulleteStarted flag is a lock shared with
/// JackpotItemInfo; it blocks difficulty changes and reopening the add menu while a selection or
/// spin is under way.
/// </summary>
public class JackpotHelper : MonoBehaviour
{
    //Menu's Helper
    public static bool openCase = false;
    public GameObject AddItemMenu;
    public GameObject JackpotMenu;
    public GameObject Header;
    public GameObject AddItemPanel;
    public GameObject SelectedItemsPanel;
    public GameObject ScrollPanel;
    public GameObject RoulleteObj;
    public Text HardLevelText;
    //Item prefabs
    public GameObject JackpotRoulleteItem;
    public GameObject JackpotStats;
    public GameObject Inventory;

    public GameObject PlayerInfoObj;
    /// <summary>
    /// Each entry is "name;price", the catalog's own format. Player entries come first, then ten
    /// per bot, so the array needs room for 10 + 10 × (Players.Length − 1) entries, e.g. 50 for
    /// five players.
    /// </summary>
    public string[] AllAddedItems;//Here we all add items (Player+Bots )
    /// <summary>
    /// Holds only what the player staked, so CancelAddedItems can return exactly those items to the
    /// inventory.
    /// </summary>
    public string[] AllPlayerAddedItems;//Here we Add only Player Items
    //Auido
    public AudioClip[] ac;
    /// <summary>
    /// Clip 0 is the tick played as each tile passes the ray; clip 1 plays when the strip stops.
    /// </summary>
    AudioSource _as;

    [Space]

    public GameObject JackpotItemObj;
    public GameObject JackpotDemonstrationObjPanel;
    public GameObject JackpotItemInfoObj;
    public GameObject InventoryContentObj;
    public GameObject AllItemsID;
    public GameObject WinPlayerPanel;
    public Text WinsNameText;
    public Image WinsImage;

    [Header("Players")]
    public JackpotPlayersW[] Players;
    public Color EnemyColor;
    //Call Us by getter and setter
    public float ScrollSpeed
    {
        get => scrollSpeed;
        set => scrollSpeed = value;
    }

    private Vector2 ScrollPanelPos;
    private Vector2 ScrollPanelRight;

    InventoryHelper invent;

    /// <summary>
    /// Rate at which scrollSpeed moves toward zero, in units per second. SimulatePlayers picks a
    /// new random value for each spin, so the stopping point varies.
    /// </summary>
    private float velocity = 3f;
    /// <summary>
    /// Negative values move the strip left. SimulatePlayers sets it to -10 before a spin.
    /// </summary>
    private float scrollSpeed = -20f;

    /// <summary>
    /// 0 to 4 picks the bucket the bots draw from, from very easy to very hard.
    /// </summary>
    private int hardLevel = 0;
    /// <summary>
    /// With IndexHit, makes the tick play once per tile instead of every frame the same tile is
    /// under the ray.
    /// </summary>
    private bool wasPlayed = false;
    private string IndexHit;

    /// <summary>
    /// indexAllAdded is the next free slot in AllAddedItems; AddItems fills the player part and
    /// AddItemsIE continues from there.
    /// </summary>
    private int indexAllAdded = 0,indexPlayerAdded = 0;

    /// <summary>
    /// Which bot AddItemsIE is crediting. It runs alongside the outer loop counter and goes back to
    /// 1 after the bots finish.
    /// </summary>
    private int PlayerIndex = 1;

    public static bool roulleteStarted;

    string[] AllItemNames;
    int[] AllItemsPrice;
    Sprite[] AllItemsSprites;
    //Arrays for all items with level
    string[] AllItemsVeryEasyNames;
    int[] AllItemsVeryEasyPrice;
    Sprite[] AllItemsVeryEasySprite;
    string[] AllItemsEasyNames;
    int[] AllItemsEasyPrice;
    Sprite[] AllItemsEasySprite;
    string[] AllItemsNormalNames;
    int[] AllItemsNormalPrice;
    Sprite[] AllItemsNormalSprite;
    string[] AllItemsHardNames;
    int[] AllItemsHardPrice;
    Sprite[] AllItemsHardSprite;
    string[] AllItemsVeryHardNames;
    int[] AllItemsVeryHardPrice;
    Sprite[] AllItemsVeryHardSprite;
    //Bots probability%
    int probabilityPlayer;
    int probabilityBot1,probabilityBot2,probabilityBot3,probabilityBot4;

    /// <summary>
    /// Set only after AddItems has committed a stake, so StartJackpot does nothing until the player
    /// has staked something.
    /// </summary>
    bool canStartJackpot = false;

    PlayerInfo playerInfo;

    /// <summary>
    /// The cached offsets let WinPanelClose put the strip back where it started after a spin. The
    /// catalog must be parsed before it is bucketed, because SortAllItemsForLevel reads the arrays
    /// that CheckAllItemsNamesAndPrice fills.
    /// </summary>
    private void Start()
    {
        ScrollPanelPos = ScrollPanel.GetComponent<RectTransform>().offsetMin;
        ScrollPanelRight = ScrollPanel.GetComponent<RectTransform>().offsetMax;

        playerInfo = PlayerInfoObj.GetComponent<PlayerInfo>();
        // Player 0 is always the human player; indexes 1 and up are bots.
        Players[0].PlayerImage = playerInfo.PlayerImage;
        Players[0].PlayerName = PlayerInfo.PlayerName;
        invent = Inventory.GetComponent<InventoryHelper>();
        _as = gameObject.GetComponent<AudioSource>();

        CheckAllItemsNamesAndPrice();
        SortAllItemsForLevel();

    }
    //Method that start Jackpot
    public void StartJackpot()
    {
        // Starts bot staking. Control passes on to SimulatePlayers and then to the roulette in
        // Update.
        PlayersAddItems();// Call Us From Button!
    }

    /// <summary>
    /// RoulleteStart returns at once unless openCase is set, so this costs little between spins.
    /// </summary>
    private void Update()
    {
        RoulleteStart();
    }
    //ALL ITEMS ADDING METHOD THAT CHECK LEVEL

    private void PlayersAddItems()
    {
        if (canStartJackpot)
        {

            // Setting the lock here stops a second press from starting another coroutine while
            // bots are still adding items.
            if (!roulleteStarted)
            {
                roulleteStarted = true;
                // Clears the selection counter so the next stake starts from 0/10.
                JackpotItemInfo.ItemsSelected = 0;
                // Each difficulty hands the coroutine its own bucket. AddItemsIE needs a non-empty
                // bucket, because it picks a random index into it.
                if (hardLevel == 0)
                {
                    StartCoroutine(AddItemsIE(AllItemsVeryEasyNames, AllItemsVeryEasyPrice, AllItemsVeryEasySprite));
                }
                else if (hardLevel == 1)
                {
                    StartCoroutine(AddItemsIE(AllItemsEasyNames, AllItemsEasyPrice, AllItemsEasySprite));

                }
                else if (hardLevel == 2)
                {
                    StartCoroutine(AddItemsIE(AllItemsNormalNames, AllItemsNormalPrice, AllItemsNormalSprite));

                }
                else if (hardLevel == 3)
                {
                    StartCoroutine(AddItemsIE(AllItemsHardNames, AllItemsHardPrice, AllItemsHardSprite));

                }
                else if (hardLevel == 4)
                {
                    StartCoroutine(AddItemsIE(AllItemsVeryHardNames, AllItemsVeryHardPrice, AllItemsVeryHardSprite));

                }
            }



        }

       

        
    }
    /// <summary>
    /// Coroutine that has each bot stake ten random items from the given bucket, one every 0.3 to
    /// 0.5 seconds, and then builds the roulette. The three arrays are parallel: one index is one
    /// item.
    /// </summary>
    IEnumerator AddItemsIE(string[] itemNames, int[] itemPrices, Sprite[] ItemImgs)
    {
        // Starts at 1 because Players[0] is the human, who already staked through AddItems.
        for (int a = 1; a < Players.Length; a++)
        {

            // Ten items per bot, matching the player's ten-item limit.
            for (int i = 0; i < 10; i++)
            {
                GameObject obj = Instantiate(JackpotItemInfoObj, SelectedItemsPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(SelectedItemsPanel.transform);
                obj.transform.localScale = new Vector3(1, 1, 1);
                Debug.Log(itemNames.Length);
                // Random.Range with int arguments excludes the upper bound, so every index in the
                // bucket can be drawn.
                int randItem = Random.Range(0, itemNames.Length);
                Debug.Log(itemNames[randItem]);
                Text objNameText = obj.transform.GetChild(0).GetComponent<Text>();
                Text objPriceText = obj.transform.GetChild(1).GetComponent<Text>();
                Image objImg = obj.transform.GetChild(2).GetComponent<Image>();

                objNameText.text = itemNames[randItem];
                objPriceText.text = itemPrices[randItem] + "";
                objImg.sprite = ItemImgs[randItem];

                // Bot stakes go into the shared list, so a winning player receives them along with
                // their own items.
                AllAddedItems[indexAllAdded] = itemNames[randItem] + ";" + itemPrices[randItem];
                // The bot's running stake and the pot total grow together, so the shares below
                // always add up to 100 within rounding.
                Players[PlayerIndex].AllItemsPrice += itemPrices[randItem];
                JackPotMoneySetHelper.JackPotTotalMoneySet += itemPrices[randItem];
                JackPotMoneySetHelper.ItemsAdded++;

                for (int b = 0; b < Players.Length; b++)
                {
                    // Every player's share is recomputed after each item. For example, a 30000
                    // player stake followed by a 10000 bot item gives 40000 total, 75% for the
                    // player and 25% for the bot.
                    Players[b].Probablity = ((Players[b].AllItemsPrice * 100) / (JackPotMoneySetHelper.JackPotTotalMoneySet));

                }


                indexAllAdded++;
                // Random pause between items, so one bot takes about 3 to 5 seconds to stake its
                // ten.
                float reTime = Random.Range(0.3f, 0.5f);
                yield return new WaitForSeconds(reTime);
                
            }
            // Moves to the next bot after its ten items.
            PlayerIndex++;
        }

        // Resetting the indexes lets the next round start writing from slot 0.
        PlayerIndex = 1;
        indexAllAdded = 0;
        // Runs only after every bot is done, so the tile layout uses final shares.
        SimulatePlayers();
      
    }

    /// <summary>
    /// Increments before checking, so presses cycle Easy, Normal, Hard, VeryHard, then wrap back to
    /// Very easy. It is ignored while a round is locked.
    /// </summary>
    public void ChangeHardLevel()
    {
        if (!roulleteStarted)
        {
            hardLevel++;
            if (hardLevel == 0)
            {
                HardLevelText.text = "Very easy";
            }
            else if (hardLevel == 1)
            {
                HardLevelText.text = "Easy";
            }
            else if (hardLevel == 2)
            {
                HardLevelText.text = "Normal";
            }
            else if (hardLevel == 3)
            {
                HardLevelText.text = "Hard";
            }
            else if (hardLevel == 4)
            {
                HardLevelText.text = "VeryHard";
            }
            else
            {

                // Values past 4 wrap to the first difficulty.
                hardLevel = 0;
                HardLevelText.text = "Very easy";
            }
        }
       
   
    }
    /// <summary>
    /// Parses the catalog into three parallel arrays. Each ItemNamePrice entry must look like
    /// "name;price" with an integer price, or int.Parse throws, and ItemImage must have at least as
    /// many entries.
    /// </summary>
    void CheckAllItemsNamesAndPrice()
    {
        AllItemsIDS names = AllItemsID.GetComponent<AllItemsIDS>();
         AllItemNames = new string[names.ItemNamePrice.Length];
         AllItemsPrice = new int[names.ItemNamePrice.Length];
         AllItemsSprites = new Sprite[names.ItemNamePrice.Length];

        for (int a = 0; a < names.ItemNamePrice.Length; a++)
        {
            // Only the first two parts are read; anything after a second ';' is ignored.
            string[] items = names.ItemNamePrice[a].Split(';');
           
            
                AllItemNames[a] = items[0];
                AllItemsPrice[a] = int.Parse(items[1]);
                // Sprites are matched by index, so catalog text and images must be in the same
                // order.
                AllItemsSprites[a] = names.ItemImage[a];

            
        }
    }

    /// <summary>
    /// Two passes: the first counts how many items fall in each bucket so arrays of exact size can
    /// be made, and the second fills them. Both passes must use the same price bounds or the second
    /// pass runs past an array's end.
    /// </summary>
    void SortAllItemsForLevel()
    {
        #region NamesAndPrices
        //VeryEasy
        int VeryEasyCount = 0;

        //Easy
        int EasyCount = 0;

      
        //Medium
        int NormalCount = 0;

        //Hard
        int HardCount = 0;

        //VeryHard
        int VeryHardCount = 0;

        int itemPrice = 0;
        for (int a = 0; a < AllItemsPrice.Length; a++)
        {

             itemPrice = AllItemsPrice[a];
            // Buckets overlap. A 20000 item falls in very easy, easy, normal and hard; a 50000
            // item in easy, normal, hard and very hard. Items above 20000000 fall in none.
            if (itemPrice < 35000)
            {
                VeryEasyCount++;
            }

            if (itemPrice <= 100000)
            {
                EasyCount++;
            }



            if (itemPrice >= 5000 && itemPrice <= 500000)
            {
                NormalCount++;

            }


            if (itemPrice >= 10000 && itemPrice <= 4000000)
            {

                HardCount++;

            }


            if (itemPrice >= 40000 && itemPrice <= 20000000)
            {
                VeryHardCount++;
            }
        }

        // Sizes come from the first pass's counts.
        AllItemsVeryEasyNames = new string[VeryEasyCount];
        AllItemsVeryEasyPrice = new int[VeryEasyCount];
        AllItemsVeryEasySprite = new Sprite[VeryEasyCount];
        AllItemsEasyNames = new string[EasyCount];
        AllItemsEasyPrice = new int[EasyCount];
        AllItemsEasySprite = new Sprite[EasyCount];
        AllItemsNormalNames = new string[NormalCount];
        AllItemsNormalPrice = new int[NormalCount];
        AllItemsNormalSprite = new Sprite[NormalCount];
        AllItemsHardNames = new string[HardCount];
        AllItemsHardPrice = new int[HardCount];
        AllItemsHardSprite = new Sprite[HardCount];
        AllItemsVeryHardNames = new string[VeryHardCount];
        AllItemsVeryHardPrice = new int[VeryHardCount];
        AllItemsVeryHardSprite = new Sprite[VeryHardCount];


        #endregion

         // The counters become write positions for the second pass.
         VeryEasyCount = 0;
        EasyCount = 0;
        NormalCount = 0;
        HardCount = 0;
        VeryHardCount = 0;

        for (int a = 0; a < AllItemsPrice.Length; a++)
        {
            itemPrice = AllItemsPrice[a];
            if (itemPrice < 35000)
            {
                AllItemsVeryEasyNames[VeryEasyCount] = AllItemNames[a];
                AllItemsVeryEasyPrice[VeryEasyCount] = itemPrice;
                AllItemsVeryEasySprite[VeryEasyCount] = AllItemsSprites[a];
                VeryEasyCount++;
            }

            if (itemPrice <= 100000)
            {

                AllItemsEasyNames[EasyCount] = AllItemNames[a];
                AllItemsEasyPrice[EasyCount] = itemPrice;
                AllItemsEasySprite[EasyCount] = AllItemsSprites[a];
                EasyCount++;

            }



            if (itemPrice >= 5000 && itemPrice <= 500000)
            {

                AllItemsNormalNames[NormalCount] = AllItemNames[a];
                AllItemsNormalPrice[NormalCount] = itemPrice;
                AllItemsNormalSprite[NormalCount] = AllItemsSprites[a];
                NormalCount++;


            }


            if (itemPrice >= 10000 && itemPrice <= 4000000)
            {

                AllItemsHardNames[HardCount] = AllItemNames[a];
                AllItemsHardPrice[HardCount] = itemPrice;
                AllItemsHardSprite[HardCount] = AllItemsSprites[a];
                HardCount++;


            }


            if (itemPrice >= 40000 && itemPrice <= 20000000)
            {
                AllItemsVeryHardNames[VeryHardCount] = AllItemNames[a];
                AllItemsVeryHardPrice[VeryHardCount] = itemPrice;
                AllItemsVeryHardSprite[VeryHardCount] = AllItemsSprites[a];
                VeryHardCount++;
            }
        }

    }

    /// <summary>
    /// Commits the staged selection from the demonstration panel. It clears the previous round's
    /// lists and players, copies each staged item into the selected list and the player's stake,
    /// and removes those items from the inventory. It does nothing when nothing is staged.
    /// </summary>
    public void AddItems()
    {
        // Each child of the demonstration panel is one item staged by JackpotItemInfo.SelectItem.
        int addedItemsCount = JackpotDemonstrationObjPanel.transform.childCount;
        if (addedItemsCount > 0)
        {
            // Player items are written from slot 0, so bot items added later follow them directly.
            indexAllAdded = 0;
            // Releases the lock taken by AddItemMenuOpen or SelectItem, so StartJackpot can
            // proceed.
            roulleteStarted = false;
            JackPotMoneySetHelper.ItemsAdded = 0;
            for (int i = 0; i < AllAddedItems.Length; i++)
            {
                AllAddedItems[i] = string.Empty;
            }
            for (int i = 0; i < AllPlayerAddedItems.Length; i++)
            {
                AllPlayerAddedItems[i] = string.Empty;
            }
            

            for (int i = 0; i < Players.Length; i++)
            {
                Players[i].AllItemsPrice = 0;
                Players[i].Probablity = 0;
            }
            // Clears rows left from a previous round before new ones are created.
            foreach (Transform item in SelectedItemsPanel.transform)
            {
                Destroy(item.gameObject);
            }
            JackpotMenu.SetActive(true);
            for (int f = 0; f < addedItemsCount; f++)//Add All Items from Jackpot demonstration panel
            {
                GameObject obj = Instantiate(JackpotItemInfoObj, SelectedItemsPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(SelectedItemsPanel.transform);
                obj.transform.localScale = new Vector3(1, 1, 1);
                Text objNameText = obj.transform.GetChild(0).GetComponent<Text>();
                Text objPriceText = obj.transform.GetChild(1).GetComponent<Text>();
                Image objImg = obj.transform.GetChild(2).GetComponent<Image>();

                // Name and price come from SelectedJackpotItemHelper, set when the item was
                // staged; the sprite comes from the staged image.
                SelectedJackpotItemHelper animImgInfo = JackpotDemonstrationObjPanel.transform.GetChild(f).GetComponent<SelectedJackpotItemHelper>();
                Image animImg = JackpotDemonstrationObjPanel.transform.GetChild(f).GetComponent<Image>();
                objNameText.text = animImgInfo.ItemName;
                objPriceText.text = animImgInfo.ItemPrice + "";
                objImg.sprite = animImg.sprite;
                // Only the player's own stake is set here. JackPotTotalMoneySet already holds the
                // same sum from SelectItem, so the player's share works out when bots start
                // adding.
                Players[0].AllItemsPrice += animImgInfo.ItemPrice;

                // The same entry goes into both lists: the shared pot and the refund list.
                AllAddedItems[indexAllAdded] = animImgInfo.ItemName + ";" + animImgInfo.ItemPrice;
                AllPlayerAddedItems[indexPlayerAdded] = animImgInfo.ItemName + ";" + animImgInfo.ItemPrice;
                indexPlayerAdded++;
                JackPotMoneySetHelper.ItemsAdded++;
                indexAllAdded++;
                AddItemMenu.SetActive(false);
              
            }
            // Reset so the next commit writes the player list from its start.
            indexPlayerAdded = 0;
            canStartJackpot = true;

            // At this point AllAddedItems holds only the player's entries and empty strings, so
            // only staked items leave the inventory.
            invent.DeleteInventoryItems(AllAddedItems);

        }
     
    }



    /// <summary>
    /// Takes the lock before the menu opens, so the difficulty cannot change and a round cannot
    /// start while the player is choosing.
    /// </summary>
    public void AddItemMenuOpen()
    {
        if (!roulleteStarted)
        {
            roulleteStarted = true;
            AddItemMenu.SetActive(true);
            JackpotMenu.SetActive(false);
            // Rebuilds the choice list each time, so it matches the current inventory.
            AddAllItemsAtInventory();
        }
    }

    /// <summary>
    /// Restores the offsets saved in Start, so the next spin begins from the same strip position.
    /// </summary>
    public void WinPanelClose()
    {

        WinPlayerPanel.SetActive(false);
        RectTransform rect = ScrollPanel.GetComponent<RectTransform>();
        rect.offsetMin = ScrollPanelPos;
        rect.offsetMax = ScrollPanelRight;
        RoulleteObj.SetActive(false);
        JackpotStats.SetActive(true);
    }

    /// <summary>
    /// Aborts the round and returns the player's staked items to the inventory. It resets every
    /// shared total and clears both lists and panels, then saves.
    /// </summary>
    public void CancelAddedItems()
    {
        // Releases the lock and withdraws permission to start, so a new stake is needed.
        roulleteStarted = false;
        canStartJackpot = false;
        JackpotMenu.SetActive(true);
        AddItemMenu.SetActive(false);
        JackpotItemInfo.ItemsSelected = 0;
        // Zeroes the static totals shared with JackPotMoneySetHelper, so the on-screen amounts and
        // chance go back to zero.
        JackPotMoneySetHelper.JackPotMoneySet = 0;
        JackPotMoneySetHelper.JackPotTotalMoneySet = 0;
        JackPotMoneySetHelper.JackpotProbablitySet = 0;
        JackPotMoneySetHelper.ItemsAdded = 0;
        for (int i = 0; i < AllAddedItems.Length; i++)
        {
            AllAddedItems[i] = string.Empty;
            

        }
        for (int i = 0; i < AllPlayerAddedItems.Length; i++)
        {
            // Empty slots are skipped, so only real staked entries are returned. After a payout
            // this list is empty, so nothing is refunded twice.
            if (AllPlayerAddedItems[i] != string.Empty)
            {
                invent.AddNewItemInventory(AllPlayerAddedItems[i]);
            }
            AllPlayerAddedItems[i] = string.Empty;

        }

        for (int i = 0; i < Players.Length; i++)
        {
            Players[i].AllItemsPrice = 0;
            Players[i].Probablity = 0;

        }

        foreach (Transform item in SelectedItemsPanel.transform)
        {
            Destroy(item.gameObject);
        }
        foreach (Transform item in JackpotDemonstrationObjPanel.transform)
        {
            Destroy(item.gameObject);
        }
        // Persists the state after the refund.
        SaveGame.SaveMoney();
    }

    /// <summary>
    /// Rebuilds the add-item panel with one selectable entry per inventory child. Each inventory
    /// child must carry an Image and a SellGame whose name and price are copied into the new entry.
    /// </summary>
    void AddAllItemsAtInventory()//Add all Player items
    {
       
        Players[0].PlayerImage = playerInfo.PlayerImage;

        // Read before the loop, since the count of inventory children sets how many entries are
        // made.
        int addedItems = InventoryContentObj.transform.childCount;
        Debug.Log("a = " + addedItems);
        // Old entries are destroyed first, so the list never shows duplicates.
        foreach (Transform item in AddItemPanel.transform)
        {
            Destroy(item.gameObject);
        }


        for (int i = 0; i < addedItems; i++)//Add All Items from Players inventory
        {
            GameObject obj = Instantiate(JackpotItemObj, AddItemPanel.transform.position, Quaternion.identity);
            obj.transform.SetParent(AddItemPanel.transform);
            obj.transform.localScale = new Vector3(1, 1, 1);
            Image itemImg = obj.transform.GetChild(0).GetComponent<Image>();
            JackpotItemInfo itemInfo = obj.transform.GetComponent<JackpotItemInfo>();
            Text itemPrice = obj.transform.GetChild(1).GetChild(0).GetComponent<Text>();


            // The i-th inventory child supplies sprite, name and price for the i-th entry.
            Image animImg = InventoryContentObj.transform.GetChild(i).GetComponent<Image>();
            SellGame sellScript = InventoryContentObj.transform.GetChild(i).GetComponent<SellGame>();

            itemImg.sprite = animImg.sprite;
            itemInfo.ItemName = sellScript.ItemName;
            itemInfo.ItemPrice = sellScript.Price;
            itemPrice.text = sellScript.Price + "";
        }
    }

    /// <summary>
    /// Per-frame roulette step while openCase is set. The strip slows toward zero speed. While a
    /// tile is under the ray, a tick sounds once per tile, and when the speed reaches zero that
    /// tile's owner wins.
    /// </summary>
    void RoulleteStart()
    {
        if (openCase)
        {
            
            // Starting at -10 with velocity between 1.2 and 1.7, the strip takes about 5.9 to 8.3
            // seconds to stop.
            scrollSpeed = Mathf.MoveTowards(scrollSpeed, 0, velocity * Time.deltaTime);
            // Goes through the ScrollSpeed property, which returns the same field.
            ScrollPanel.transform.Translate(new Vector2(ScrollSpeed, 0) * Time.deltaTime);
            // Casts upward from the point (0, -1). Whatever tile collider the ray meets is the one
            // under the pointer.
            RaycastHit2D hit = Physics2D.Raycast(Vector2.down, Vector2.up);
            if (hit.collider != null)
            {

                // MoveTowards reaches exactly 0, so this equality test does fire.
                if (scrollSpeed == 0)
                {
                    // Tile ownership comes from JackpotRoulleteInfo set in SimulatePlayers: ID 1
                    // for the player, 0 for bots.
                    string attachedTo = hit.collider.gameObject.GetComponent<JackpotRoulleteInfo>().PlayerName;
                    int id = hit.collider.gameObject.GetComponent<JackpotRoulleteInfo>().ID;

                    _as.PlayOneShot(ac[1]);
                    openCase = false;
                    roulleteStarted = false;
                    canStartJackpot = false;
                    JackPotMoneySetHelper.ItemsAdded = 0;
                    InventoryHelper Invent = Inventory.GetComponent<InventoryHelper>();

                    //AddAllWonItems
                    Debug.Log("P = " + attachedTo);
                    // The check needs both the player's name and ID 1, so a bot tile with the same
                    // name cannot pay the player.
                    if (attachedTo == PlayerInfo.PlayerName && id == 1)
                    {
                        for (int i = 0; i < AllAddedItems.Length; i++)
                        {
                            if (AllAddedItems[i] != string.Empty)
                            {
                                Invent.AddNewItemInventory(AllAddedItems[i]);
                            }
                        }
                      
                    }

                    // The win panel is shown for bot wins too, with the winning tile's name and
                    // sprite.
                    WinPlayerPanel.SetActive(true);
                    WinsNameText.text = attachedTo;
                    WinsImage.sprite = hit.collider.gameObject.GetComponent<Image>().sprite;
                    //The round is paid, so its stake can no longer be refunded or staked again
                    for (int i = 0; i < AllPlayerAddedItems.Length; i++)
                    {
                        AllPlayerAddedItems[i] = string.Empty;
                    }
                    // Clears the staged items, so the next round starts with an empty selection.
                    foreach (Transform item in JackpotDemonstrationObjPanel.transform)
                    {
                        Destroy(item.gameObject);
                    }
                    // Persists the state after the payout.
                    SaveGame.SaveMoney();
                }
                else
                {
                    // The first frame a new tile is under the ray plays the tick and remembers
                    // that tile by its hash code.
                    if (!wasPlayed)
                    {
                        Debug.Log("PlayMus");
                        _as.PlayOneShot(ac[0]);

                        // The stored hash code identifies the tile so the check below can tell
                        // when a different tile arrives.
                        IndexHit = hit.collider.gameObject.GetHashCode().ToString();
                        wasPlayed = true;
                    }
                }
                // A different tile under the ray re-arms the tick for the next frame.
                if (IndexHit != hit.collider.gameObject.GetHashCode().ToString())
                {
                    wasPlayed = false;
                }

            }
            else if (scrollSpeed < 4)
            {
                // While no tile is under the ray, this pull toward -5 offsets the slowdown above,
                // so the strip does not come to rest on a gap.
                scrollSpeed = Mathf.MoveTowards(scrollSpeed, -5, velocity * Time.deltaTime);
            }



        }
    }

    /// <summary>
    /// Builds a 50-tile strip in which each player's tile count follows their share of the pot,
    /// starts the spin, and then clears the shares and shared totals. It expects Players to have at
    /// least five entries, since it indexes them up to 4.
    /// </summary>
    void SimulatePlayers()
    {
        float maxProb = 100;
        // probBots[i] becomes the lower edge of player i's band in the 0–100 roll.
        double[] probBots = new double[Players.Length];
        //Destroy Animated Images
        foreach (Transform item in ScrollPanel.transform)
        {
            // Removes the previous spin's tiles.
            Destroy(item.gameObject);
        }

        // Running total of shares.
        double AllPlus = 0;
        float prob;
        for (int i = 0; i < Players.Length; i++)
        {
            Debug.Log("Prob = " + maxProb + "probly = " + Players[i].Probablity + "|||  prob - probly = " + (maxProb - Players[i].Probablity));
            AllPlus += Players[i].Probablity;
            // For shares 40, 15, 15, 15, 15 this gives edges 60, 45, 30, 15, 0.
            probBots[i] =  100 - AllPlus;
            Debug.Log("Player: " + i + " ||  " + probBots[i] + "End = " + (maxProb - AllPlus));
            Debug.Log("AllPlus = " + AllPlus);
        }
        // Forces the last edge to 0, so the final band reaches the bottom even when rounding
        // leaves the shares short of 100.
        probBots[4] = 0;
        Debug.Log("probBots[0] = " + probBots[0]);

        // Each of the 50 tiles is an independent roll, so tile counts only roughly match the
        // shares.
        for (int c = 0; c < 50; c++)//Add Animated Images and create list depending on probability
        {
            // Integer roll from 0 to 99.
            int nums = Random.Range(0, 100);
            // With the edges above, rolls 61–99 give a player tile, 45–59 bot 1, 30–44 bot 2,
            // 15–29 bot 3 and 0–14 bot 4. A roll exactly equal to the first edge matches no branch
            // and adds no tile.
            if (nums > probBots[0])
            {

                GameObject obj = Instantiate(JackpotRoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(ScrollPanel.transform);
                obj.transform.localScale = new Vector2(1f, 1f);
                Image animatedImage = obj.GetComponent<Image>();
                JackpotRoulleteInfo info = obj.GetComponent<JackpotRoulleteInfo>();

                animatedImage.sprite = Players[0].PlayerImage;//Add Player Sprite
                info.PlayerName = PlayerInfo.PlayerName;
                info.ID = 1;

            }
            else if (nums < probBots[0] && nums >= probBots[1])
            {
                GameObject obj = Instantiate(JackpotRoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(ScrollPanel.transform);
                obj.transform.localScale = new Vector2(1f, 1f);

                #region playerName
                // Bot tiles get a name label and EnemyColor; the player's tile gets neither.
                Text playerTextName = obj.transform.GetChild(0).GetChild(0).GetComponent<Text>();
                playerTextName.text = Players[1].PlayerName;
                obj.transform.GetChild(0).GetComponent<Image>().color = EnemyColor;
                #endregion

                Image animatedImage = obj.GetComponent<Image>();
                JackpotRoulleteInfo info = obj.GetComponent<JackpotRoulleteInfo>();

                animatedImage.sprite = Players[1].PlayerImage;//Add Player Sprite
                info.PlayerName = Players[1].PlayerName;
                info.ID = 0;

            }
            else if (nums < probBots[1] && nums >= probBots[2])
            {
                GameObject obj = Instantiate(JackpotRoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(ScrollPanel.transform);
                obj.transform.localScale = new Vector2(1f, 1f);
                #region playerName
                Text playerTextName = obj.transform.GetChild(0).GetChild(0).GetComponent<Text>();
                playerTextName.text = Players[2].PlayerName;
                obj.transform.GetChild(0).GetComponent<Image>().color = EnemyColor;
                #endregion

                Image animatedImage = obj.GetComponent<Image>();
                JackpotRoulleteInfo info = obj.GetComponent<JackpotRoulleteInfo>();

                animatedImage.sprite = Players[2].PlayerImage;//Add Player Sprite
                info.PlayerName = Players[2].PlayerName;
                info.ID = 0;
            }
            else if (nums < probBots[2] && nums >= probBots[3])
            {
                GameObject obj = Instantiate(JackpotRoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(ScrollPanel.transform);
                obj.transform.localScale = new Vector2(1f, 1f);

                #region playerName
                Text playerTextName = obj.transform.GetChild(0).GetChild(0).GetComponent<Text>();
                playerTextName.text = Players[3].PlayerName;
                obj.transform.GetChild(0).GetComponent<Image>().color = EnemyColor;

                #endregion

                Image animatedImage = obj.GetComponent<Image>();
                JackpotRoulleteInfo info = obj.GetComponent<JackpotRoulleteInfo>();

                animatedImage.sprite = Players[3].PlayerImage;//Add Player Sprite
                info.PlayerName = Players[3].PlayerName;
                info.ID = 0;
            }
            else if (nums < probBots[3] && nums >= probBots[4])
            {
                GameObject obj = Instantiate(JackpotRoulleteItem, ScrollPanel.transform.position, Quaternion.identity);
                obj.transform.SetParent(ScrollPanel.transform);
                obj.transform.localScale = new Vector2(1f, 1f);

                #region playerName
                Text playerTextName = obj.transform.GetChild(0).GetChild(0).GetComponent<Text>();
                playerTextName.text = Players[4].PlayerName;
                obj.transform.GetChild(0).GetComponent<Image>().color = EnemyColor;

                #endregion

                Image animatedImage = obj.GetComponent<Image>();
                JackpotRoulleteInfo info = obj.GetComponent<JackpotRoulleteInfo>();
                animatedImage.sprite = Players[4].PlayerImage;//Add Player Sprite
                info.PlayerName = Players[4].PlayerName;
                info.ID = 0;
            }
            else
            {

                // Reached only by a roll that fits no band; no tile is added.
                Debug.Log("6  " + nums);
            }

        }




        // Swaps the stats view for the roulette and hides the header during the spin.
        JackpotStats.SetActive(false);
        RoulleteObj.SetActive(true);
        Header.SetActive(false);
        // Turns on RoulleteStart in Update.
        openCase = true;
        // Starting speed of each spin.
        scrollSpeed = -10;
        // Random slowdown rate, so the stopping point cannot be predicted from the layout.
        velocity = Random.Range(1.2f, 1.7f);
        // Shares are cleared only after the tiles are built, since the layout depends on them.
        for (int i = 0; i < Players.Length; i++)
        {
            probBots[i] = 0;
            Players[i].Probablity = 0;
        }
        // Zeroes the shared pot totals for the next round.
        JackPotMoneySetHelper.JackPotTotalMoneySet = 0;
        JackPotMoneySetHelper.JackPotMoneySet = 0;
    }
}


/// <summary>
/// Per-participant state, serialized so names and images can be set in the Inspector.
/// </summary>
[System.Serializable]
public class JackpotPlayersW
{
   
    public string PlayerName;
    public Sprite PlayerImage;
    /// <summary>
    /// Percentage of the pot, 0 to 100, recomputed by AddItemsIE.
    /// </summary>
    public double Probablity;
    /// <summary>
    /// Sum of staked item prices, kept as a double so the share division stays fractional.
    /// </summary>
    public double AllItemsPrice;
    public int ID;


}


#region Classes
/// <summary>
/// Attached to each entry in the add-item panel. Clicking it stages the item into the demonstration
/// panel, counts it toward the ten-item limit and adds its price to the shared totals.
/// </summary>
public class JackpotItemInfo : MonoBehaviour
{
    public string ItemName;
    public int ItemPrice;
    public GameObject JackpotDemonstrationPanel;
    public GameObject SelectedJackpotObj;
    Text AddedItemsText;
  

    /// <summary>
    /// Static, so one count covers all entries. JackpotHelper resets it when a round starts or is
    /// cancelled.
    /// </summary>
    public static int ItemsSelected = 0;
    private void Start()
    {
        // Both objects are found by tag, so the scene must contain objects tagged ItemLengthText
        // and JackpotDemonstrationPanel.
        AddedItemsText = GameObject.FindGameObjectWithTag("ItemLengthText").GetComponent<Text>();
        JackpotDemonstrationPanel = GameObject.FindGameObjectWithTag("JackpotDemonstrationPanel");

    }

    /// <summary>
    /// Stages this item, up to ten per round. The entry destroys itself afterwards, so the same
    /// item cannot be staged twice.
    /// </summary>
    public void SelectItem()
    {
        // Takes the shared lock, so the difficulty cannot change while items are being staged.
        JackpotHelper.roulleteStarted = true;
        // The eleventh and later clicks do nothing.
        if (ItemsSelected < 10)
        {
            
            ItemsSelected += 1;
            AddedItemsText.text = ItemsSelected + "/10";
            GameObject obj = Instantiate(SelectedJackpotObj, JackpotDemonstrationPanel.transform.position, Quaternion.identity);
            obj.transform.SetParent(JackpotDemonstrationPanel.transform);
            obj.transform.localScale = new Vector3(1, 1, 1);
            obj.GetComponent<Image>().sprite = transform.GetChild(0).GetComponent<Image>().sprite;
            // Name and price travel through SelectedJackpotItemHelper on the staged copy, where
            // AddItems reads them.
            obj.GetComponent<SelectedJackpotItemHelper>().ItemName = transform.GetComponent<JackpotItemInfo>().ItemName;
            obj.GetComponent<SelectedJackpotItemHelper>().ItemPrice = transform.GetComponent<JackpotItemInfo>().ItemPrice;
            // Both totals grow by the same amount, so the chance shown stays 100% until bots add
            // items.
            JackPotMoneySetHelper.JackPotMoneySet += transform.GetComponent<JackpotItemInfo>().ItemPrice;
            JackPotMoneySetHelper.JackPotTotalMoneySet += transform.GetComponent<JackpotItemInfo>().ItemPrice;
            
            // Removes the entry once it has been staged.
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Refreshes the label each frame, so resets made elsewhere to ItemsSelected show up.
    /// </summary>
    private void Update()
    {
        AddedItemsText.text = ItemsSelected + "/10";
    }
}

/// <summary>
/// Shows the pot figures held in static fields, shared with JackpotHelper and JackpotItemInfo.
/// </summary>
public class JackPotMoneySetHelper : MonoBehaviour
{
    /// <summary>
    /// Sum of the player's staked prices.
    /// </summary>
    public static double JackPotMoneySet = 0;
    //For probability
    public static double JackPotTotalMoneySet = 0;
    /// <summary>
    /// Count of items in the pot, player and bots together.
    /// </summary>
    public static int ItemsAdded = 0;
    public static double JackpotProbablitySet;

    public Text JackpotMoneySetText;
    public Text JackPotTotalMoneySetText;
    public Text JackpotProbablitySetText;
    public Text ItemsAddedText;
 

    private void Start()
    {
    }


    /// <summary>
    /// Recomputes the player's chance every frame. For example, a 30000 stake in a 120000 pot shows
    /// "Chance: 25.00%".
    /// </summary>
    private void Update()
    {

        ItemsAddedText.text = "Items: " + ItemsAdded;
        JackpotMoneySetText.text = "All price: $" + JackPotMoneySet;
        JackPotTotalMoneySetText.text = "Total: $" + JackPotTotalMoneySet;

        // Skipped when the pot is empty, to avoid dividing by zero; the last chance stays on
        // screen until something sets it.
        if (JackPotTotalMoneySet != 0)
        {
            JackpotProbablitySet = ((JackPotMoneySet * 100) / JackPotTotalMoneySet);
        }
        // Formats to two decimal places.
        JackpotProbablitySetText.text = "Chance: " + string.Format("{0:0.00}", JackpotProbablitySet) + "%";
        
    }
}

/// <summary>
/// Marks a roulette tile with its owner; RoulleteStart reads it from the tile that stops under the
/// ray.
/// </summary>
public class JackpotRoulleteInfo:MonoBehaviour
{
    public string PlayerName;
    /// <summary>
    /// 1 for the player's tiles, 0 for bot tiles, as set in SimulatePlayers.
    /// </summary>
    public int ID;
    private void Start()
    {

    }
    private void Update()
    {

    }

}

/// <summary>
/// Carries a staged item's name and price from SelectItem to AddItems.
/// </summary>
public class SelectedJackpotItemHelper : MonoBehaviour
{
    public string ItemName;
    public int ItemPrice;

    private void Start()
    {

    }

    private void Update()
    {

    }
}
#endregion
