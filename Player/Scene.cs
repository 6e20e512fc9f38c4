/*
 * Builds the whole object tree in code and fills every component's public fields, standing in for
 * a loaded Unity scene. Build makes the instance and calls Create. Create first makes prefab
 * templates under an inactive Prefabs holder, then the Canvas and its panels, then sets references
 * between components once every object exists, and last fills the case tiers and the catalogue
 * from the item file. Every object is registered by name in Objects, which Host searches for
 * command targets. Sprites and audio clips are bare objects that carry only a name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scene, built in code from the real classes of src/ as Unity would load it: the
/// objects, their components and the public fields that the Inspector sets. Art is blank
/// placeholder Sprites named after what they show; prefabs stay out of the running scene under an
/// inactive holder.
/// </summary>
public class Scene
{
    /// <summary>Every object built here, by name.</summary>
    public readonly Dictionary<string, GameObject> Objects = new Dictionary<string, GameObject>();

    /// <summary>
    /// The parent is set before SetActive, and the object is stored under its name. A later object
    /// with the same name overwrites the entry, so only the last one can be found by name.
    /// </summary>
    GameObject Obj(string name, GameObject parent, bool active = true)
    {
        var o = new GameObject(name);
        if (parent != null) o.transform.SetParent(parent.transform);
        o.SetActive(active);
        Objects[name] = o;
        return o;
    }

    /// <summary>
    /// Returns the Text component, not the GameObject, so callers can assign it straight to Text
    /// fields or reach the object through .gameObject.
    /// </summary>
    Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        Text t = Obj(name, parent, active).AddComponent<Text>();
        t.text = text;
        return t;
    }

    /// <summary>
    /// Returns the Image, so callers that need the object use .gameObject.
    /// </summary>
    Image Picture(string name, GameObject parent) => Obj(name, parent).AddComponent<Image>();

    /// <summary>
    /// The listener wraps the given action. A click command from Host therefore runs it, for
    /// example BuyNoAds on the one PurchaseManager for IAPBuy.
    /// </summary>
    void Press(string name, GameObject parent, Action onClick)
    {
        Obj(name, parent).AddComponent<Button>().onClick.AddListener(() => onClick());
    }

    /// <summary>
    /// The only data in a placeholder sprite is its name, which Host's show command prints in
    /// brackets.
    /// </summary>
    static Sprite Art(string name) => new Sprite { name = name };
    /// <summary>
    /// Gives n empty strings for the helpers' slot arrays; Slots(0) gives an empty array.
    /// </summary>
    static string[] Slots(int n) => Enumerable.Repeat(string.Empty, n).ToArray();

    /// <summary>A reel tile: a picture with a collider a little under one unit wide.</summary>
    GameObject Tile(string name, GameObject parent)
    {
        GameObject o = Picture(name, parent).gameObject;
        // The collider is what CaseScript's upward ray from (0, -1) detects when it picks the tile
        // the reel stops on.
        o.AddComponent<BoxCollider2D>();
        return o;
    }

    /// <summary>A picture with its price Text at child 0 / child 0.</summary>
    GameObject PriceCard(string name, GameObject parent, string pictureChild = null)
    {
        GameObject card = Obj(name, parent);
        // With pictureChild set, that picture child is created first, so it becomes child 0 and
        // the Frame holding the price Text becomes child 1.
        if (pictureChild == null) card.AddComponent<Image>(); else Picture(pictureChild, card);
        // The Text is named after the card: InventoryItem gets InventoryItemPrice inside
        // InventoryItemFrame.
        Label(name + "Price", Obj(name + "Frame", card));
        return card;
    }

    /// <summary>A staked item's row: name Text, price Text, picture.</summary>
    GameObject InfoRow(string name, GameObject parent)
    {
        GameObject row = Obj(name, parent);
        // Children are added in order, so the name Text is child 0, the price Text child 1 and the
        // picture child 2.
        Label(name + "Name", row);
        Label(name + "Price", row);
        Picture(name + "Picture", row);
        return row;
    }

    /// <summary>
    /// The item file is read only at the end of Create, after every component has been wired.
    /// </summary>
    public static Scene Build(string itemsFile)
    {
        var scene = new Scene();
        scene.Create(itemsFile);
        return scene;
    }

    void Create(string itemsFile)
    {
        // These sprites are shared. Player goes to PlayerInfo, and X2, Stone and Empty go to the
        // X2 game, the X2 case and the demonstration.
        Sprite playerArt = Art("Player"), x2Art = Art("X2"), stoneArt = Art("Stone"), emptyArt = Art("Empty");
        // The jackpot, X2 and X2 case helpers all receive this same array.
        AudioClip[] clips = { new AudioClip { name = "Tick" }, new AudioClip { name = "Win" } };
        Color enemyColor = new Color(1, 0.3f, 0.3f, 1);

        // Prefabs
        GameObject prefabs = Obj("Prefabs", null, false);
        // The templates sit under an inactive root, so they stay out of the running tree but can
        // still be found by name and cloned, as CaseScript clones CaseTile.
        GameObject caseTile = Tile("CaseTile", prefabs);
        // SimulateCases fills this ItemInfo with the name and price of each clone.
        caseTile.AddComponent<ItemInfo>();
        GameObject inventoryItem = PriceCard("InventoryItem", prefabs);
        inventoryItem.AddComponent<SellGame>();
        GameObject demonstrationItem = PriceCard("DemonstrationItem", prefabs);
        GameObject x2Tile = Tile("X2Tile", prefabs);
        x2Tile.AddComponent<X2RoulleteInfo>();
        Obj("X2TileBadge", x2Tile);
        GameObject jackpotTile = Tile("JackpotTile", prefabs);
        jackpotTile.AddComponent<JackpotRoulleteInfo>();
        // The jackpot tile's badge is an Image that holds a name Text.
        Label("JackpotTileName", Picture("JackpotTileBadge", jackpotTile).gameObject);
        GameObject selectedItem = Picture("SelectedItem", prefabs).gameObject;
        selectedItem.AddComponent<SelectedJackpotItemHelper>();
        GameObject jackpotItem = PriceCard("JackpotItem", prefabs, "JackpotItemPicture");
        // The jackpot and X2 item cards both point at the same SelectedItem template.
        jackpotItem.AddComponent<JackpotItemInfo>().SelectedJackpotObj = selectedItem;
        GameObject x2Item = PriceCard("X2Item", prefabs, "X2ItemPicture");
        x2Item.AddComponent<X2ItemInfo>().SelectedJackpotObj = selectedItem;
        GameObject jackpotRow = InfoRow("JackpotRow", prefabs);
        GameObject x2Row = InfoRow("X2Row", prefabs);
        // Both messages are templates under Prefabs; X2CaseHelper receives their objects later.
        Text noItems = Label("NoItemsMessage", prefabs, "В инвентаре нет предметов");
        noItems.gameObject.AddComponent<Animator>();
        Text noPromo = Label("NoPromoMessage", prefabs, "Сначала активируйте промо-код");

        // The Canvas is the active root. Under it, Load and BGMenu start inactive, while Language
        // and Music start active.
        GameObject canvas = Obj("Canvas", null);
        // LeanguageHelper is wired near the end, once the Texts it switches exist.
        LeanguageHelper language = canvas.AddComponent<LeanguageHelper>();
        GameObject languagePanel = Obj("Language", canvas);
        GameObject load = Obj("Load", canvas, false);
        GameObject bgMenu = Obj("BGMenu", canvas, false);
        AudioSource music = Obj("Music", canvas).AddComponent<AudioSource>();

        // Header
        GameObject header = Obj("Header", bgMenu);
        // MoneyNums and LevelHelper share the Header object, and each gets its own Texts.
        MoneyNums money = header.AddComponent<MoneyNums>();
        money.MoneyText = Label("Money", header);
        Text totalWon = Label("TotalWon", header, "Всего выиграно:");
        money.TotalMoneyText = Label("TotalMoney", header);
        LevelHelper level = header.AddComponent<LevelHelper>();
        level.LevelText = Label("Level", header);
        level.LevelSlider = Obj("LevelSlider", header).AddComponent<Slider>();
        // The LevelUp text starts inactive and carries an Animator.
        level.LevelUPText = Label("LevelUp", header, "", false);
        level.LevelUPText.gameObject.AddComponent<Animator>();

        // Home with the case buttons
        GameObject home = Obj("Home", bgMenu);
        DemonstrationHelper demonstration = home.AddComponent<DemonstrationHelper>();
        MultiplyCases multiply = home.AddComponent<MultiplyCases>();
        // Builds eighteen case buttons, Case0 to Case17, each calling DemonstrationOpen with its
        // own index.
        Text[] caseTexts = new Text[18];
        for (int n = 0; n < caseTexts.Length; n++)
        {
            // caseNum copies the loop variable. Each lambda therefore keeps its own index, whereas
            // capturing n would give every button the final value 18.
            int caseNum = n;
            caseTexts[n] = Label("Case" + n, home, "Кейс " + n);
            caseTexts[n].gameObject.AddComponent<Button>().onClick.AddListener(() => demonstration.DemonstrationOpen(caseNum));
        }

        // Menu
        GameObject menu = Obj("Menu", bgMenu);
        OpenPanels panels = menu.AddComponent<OpenPanels>();
        Text inventoryText = Label("InventoryText", menu, "Инвентарь");
        GameObject vkBtn = Obj("VkBtn", menu);

        // Demonstration and the Roulette
        GameObject demonstrationPanel = Obj("Demonstration", bgMenu, false);
        GameObject demonstrationItems = Obj("DemonstrationItems", demonstrationPanel);
        Text casePrice = Label("CasePrice", demonstrationPanel);
        GameObject multiplyObjects = Obj("Multiply", demonstrationPanel);
        // Buy is handed as a Button to the demonstration and as a GameObject to OpenPanels and
        // X2CaseHelper.
        Button buy = Obj("Buy", demonstrationPanel).AddComponent<Button>();
        buy.gameObject.tag = "DemonstartionAgreeBtn";
        Text agree = Label("BuyText", buy.gameObject, "Открыть");
        GameObject cancel = Obj("Cancel", demonstrationPanel);
        Text cancelText = Label("CancelText", cancel, "Отмена");
        GameObject roulette = Obj("Roulette", demonstrationPanel, false);
        // Roulette holds the case reel: CaseScript spins it, TakeItHelper resets it, and
        // ScrollScript gets the same CaseScript.
        CaseScript caseScript = roulette.AddComponent<CaseScript>();
        TakeItHelper takeIt = roulette.AddComponent<TakeItHelper>();
        roulette.AddComponent<ScrollScript>().cs = caseScript;
        GameObject scrollPanel = Obj("ScrollPanel", roulette);
        scrollPanel.AddComponent<HorizontalLayoutGroup>();
        // The reel starts two units left of the origin, while CaseScript casts its ray up along x
        // = 0.
        scrollPanel.transform.position = new Vector3(-2, 0, 0);
        Text waiting = Label("Waiting", roulette, "Ожидание...");
        GameObject winPanel = Obj("WinPanel", roulette, false);
        // The win panel's click handler is pointed back at Roulette, the object that holds
        // TakeItHelper.
        winPanel.AddComponent<TakeItPanelClick>().TakeItHelperObj = roulette;
        Image drop = Picture("Drop", winPanel);
        Text winItem = Label("WinItem", winPanel);
        Text addToInventory = Label("AddToInventory", winPanel, "Добавить в инвентарь");

        // Inventory
        GameObject inventory = Obj("Inventory", bgMenu, false);
        InventoryHelper inventoryHelper = inventory.AddComponent<InventoryHelper>();
        GameObject inventoryContent = Obj("InventoryContent", inventory);
        GameObject save = Obj("Save", inventory);
        save.tag = "Save";
        // SaveGame saves what InventoryContent holds. Save is also tagged, and VisitADMoney,
        // LeanguageHelper, LoadGame and TakeItHelper receive it.
        save.AddComponent<SaveGame>().CurrentInv = inventoryContent;

        // Other panels and services
        GameObject account = Obj("Account", bgMenu, false);
        GameObject playerInfoObj = Obj("PlayerInfo", bgMenu);
        playerInfoObj.AddComponent<PlayerInfo>().PlayerImage = playerArt;
        Obj("PlayServices", bgMenu).AddComponent<OpenPlayServices>();
        GameObject promo = Obj("PromoCode", bgMenu);
        PromoCodeHelper promoHelper = promo.AddComponent<PromoCodeHelper>();
        promoHelper.PromoCodePanel = Obj("PromoCodePanel", promo, false);
        promoHelper.PromoCodeText = Label("PromoInput", promoHelper.PromoCodePanel);
        promoHelper.TextForError = Label("PromoMessage", promoHelper.PromoCodePanel);
        promoHelper.LevelHelperObj = header;
        GameObject rate = Obj("Rate", bgMenu);
        rate.AddComponent<RateGameHelper>().RatePanel = Obj("RatePanel", rate, false);
        GameObject sound = Obj("Sound", bgMenu);
        SoundHelper soundHelper = sound.AddComponent<SoundHelper>();
        // The chained assignment gives SoundON and the Sound Image the same SoundOn sprite, so
        // sound starts shown as on.
        sound.AddComponent<Image>().sprite = soundHelper.SoundON = Art("SoundOn");
        soundHelper.SoundOFF = Art("SoundOff");
        // SoundHelper controls the Music AudioSource made under the Canvas.
        soundHelper.Sound = music;
        GameObject visitAD = Obj("VisitAD", bgMenu);
        VisitADMoney visitADMoney = visitAD.AddComponent<VisitADMoney>();
        visitADMoney.Save = save;
        // The three VisitAD result panels start inactive.
        visitADMoney.HaveMorePanel = Obj("HaveMore", visitAD, false);
        visitADMoney.NoInternetPanel = Obj("NoInternet", visitAD, false);
        visitADMoney.ErrorAD = Obj("ErrorAD", visitAD, false);
        Text giveADMoney = Label("GiveADMoney", visitAD, "Получить 500 рублей");
        GameObject iap = Obj("IAP", bgMenu);
        iap.AddComponent<IAPHelper>();
        PurchaseManager purchaseManager = iap.AddComponent<PurchaseManager>();
        GameObject iapPanel = Obj("IAPPanel", iap, false);
        // The method group is bound to this PurchaseManager instance.
        Press("IAPBuy", iapPanel, purchaseManager.BuyNoAds);
        GameObject allItems = Obj("AllItems", bgMenu);
        // The catalogue stays empty until LoadItems runs at the end of Create.
        AllItemsIDS catalogue = allItems.AddComponent<AllItemsIDS>();

        // Casino: Jackpot and X2
        GameObject casino = Obj("Casino", bgMenu, false);
        GameObject jackpot = Obj("Jackpot", casino, false);
        GameObject x2 = Obj("X2", casino, false);
        // The buttons only activate their panel and leave the other one as it is.
        Press("JackpotBtn", casino, () => jackpot.SetActive(true));
        Press("X2Btn", casino, () => x2.SetActive(true));

        JackpotHelper jackpotHelper = jackpot.AddComponent<JackpotHelper>();
        jackpot.AddComponent<AudioSource>();
        GameObject jackpotMenu = Obj("JackpotMenu", jackpot);
        GameObject jackpotStats = Obj("JackpotStats", jackpotMenu);
        JackPotMoneySetHelper moneySet = jackpotStats.AddComponent<JackPotMoneySetHelper>();
        moneySet.JackpotMoneySetText = Label("JackpotBet", jackpotStats);
        moneySet.JackPotTotalMoneySetText = Label("JackpotTotal", jackpotStats);
        moneySet.JackpotProbablitySetText = Label("JackpotChance", jackpotStats);
        moneySet.ItemsAddedText = Label("JackpotItems", jackpotStats);
        jackpotHelper.HardLevelText = Label("HardLevel", jackpotMenu, "Very easy");
        GameObject jackpotSelected = Obj("JackpotSelected", jackpotMenu);
        GameObject jackpotAddMenu = Obj("JackpotAddMenu", jackpot, false);
        GameObject jackpotAddItems = Obj("JackpotAddItems", jackpotAddMenu);
        // Both add menus get a 0/10 counter tagged ItemLengthText, so two objects share that tag,
        // as JackpotChosen and X2Chosen share JackpotDemonstrationPanel.
        Label("JackpotItemLength", jackpotAddMenu, "0/10").gameObject.tag = "ItemLengthText";
        GameObject jackpotChosen = Obj("JackpotChosen", jackpotAddMenu);
        jackpotChosen.tag = "JackpotDemonstrationPanel";
        GameObject jackpotRoullete = Obj("JackpotRoullete", jackpot, false);
        GameObject jackpotScroll = Obj("JackpotScroll", jackpotRoullete);
        jackpotScroll.AddComponent<HorizontalLayoutGroup>();
        // This uses the same starting offset as the case reel.
        jackpotScroll.transform.position = new Vector3(-2, 0, 0);
        GameObject jackpotWin = Obj("JackpotWin", jackpot, false);
        WinPanelClose winPanelClose = jackpotWin.AddComponent<WinPanelClose>();

        jackpotHelper.AddItemMenu = jackpotAddMenu;
        jackpotHelper.JackpotMenu = jackpotMenu;
        jackpotHelper.Header = header;
        jackpotHelper.AddItemPanel = jackpotAddItems;
        jackpotHelper.SelectedItemsPanel = jackpotSelected;
        jackpotHelper.ScrollPanel = jackpotScroll;
        jackpotHelper.RoulleteObj = jackpotRoullete;
        jackpotHelper.JackpotRoulleteItem = jackpotTile;
        jackpotHelper.JackpotStats = jackpotStats;
        jackpotHelper.Inventory = inventory;
        jackpotHelper.PlayerInfoObj = playerInfoObj;
        // Jackpot keeps 50 slots for all added items and 10 for the player's; X2 uses 10 and 10,
        // and the X2 case uses 0 and 10.
        jackpotHelper.AllAddedItems = Slots(50);
        jackpotHelper.AllPlayerAddedItems = Slots(10);
        jackpotHelper.ac = clips;
        jackpotHelper.JackpotItemObj = jackpotItem;
        jackpotHelper.JackpotDemonstrationObjPanel = jackpotChosen;
        jackpotHelper.JackpotItemInfoObj = jackpotRow;
        jackpotHelper.InventoryContentObj = inventoryContent;
        jackpotHelper.AllItemsID = allItems;
        jackpotHelper.WinPlayerPanel = jackpotWin;
        jackpotHelper.WinsNameText = Label("WinnerName", jackpotWin);
        jackpotHelper.WinsImage = Picture("WinnerImage", jackpotWin);
        // Each of the five player entries gets a sprite named after it.
        jackpotHelper.Players = new[] { "", "Bot Alex", "Bot Maria", "Bot Ivan", "Bot Olga" }
            .Select(name => new JackpotPlayersW { PlayerName = name, PlayerImage = Art(name) }).ToArray();
        jackpotHelper.EnemyColor = enemyColor;

        X2Helper x2Helper = x2.AddComponent<X2Helper>();
        x2.AddComponent<AudioSource>();
        GameObject x2Menu = Obj("X2Menu", x2);
        GameObject x2Stats = Obj("X2Stats", x2Menu);
        x2Stats.AddComponent<X2MoneySetHelper>().ItemsAddedText = Label("X2Items", x2Stats);
        GameObject x2Selected = Obj("X2Selected", x2Menu);
        GameObject x2AddMenu = Obj("X2AddMenu", x2, false);
        GameObject x2AddItems = Obj("X2AddItems", x2AddMenu);
        Label("X2ItemLength", x2AddMenu, "0/10").gameObject.tag = "ItemLengthText";
        GameObject x2Chosen = Obj("X2Chosen", x2AddMenu);
        x2Chosen.tag = "JackpotDemonstrationPanel";
        GameObject x2Roullete = Obj("X2Roullete", x2, false);
        GameObject x2Scroll = Obj("X2Scroll", x2Roullete);
        x2Scroll.AddComponent<HorizontalLayoutGroup>();
        x2Scroll.transform.position = new Vector3(-2, 0, 0);
        GameObject x2Win = Obj("X2Win", x2, false);
        X2WinPanelClose x2WinPanelClose = x2Win.AddComponent<X2WinPanelClose>();

        x2Helper.AddItemMenu = x2AddMenu;
        x2Helper.X2Menu = x2Menu;
        x2Helper.AddItemPanel = x2AddItems;
        x2Helper.PlayerInfoObj = playerInfoObj;
        x2Helper.InventoryContentObj = inventoryContent;
        x2Helper.Inventory = inventory;
        x2Helper.X2RoulleteItem = x2Tile;
        x2Helper.Header = header;
        x2Helper.ScrollPanel = x2Scroll;
        x2Helper.WinPlayerPanel = x2Win;
        x2Helper.SelectedItemsPanel = x2Selected;
        x2Helper.RoulleteObj = x2Roullete;
        x2Helper.AllAddedItems = Slots(10);
        x2Helper.AllPlayerAddedItems = Slots(10);
        x2Helper.X2Stats = x2Stats;
        x2Helper.X2ItemObj = x2Item;
        x2Helper.X2DemonstrationObjPanel = x2Chosen;
        x2Helper.X2ItemInfoObj = x2Row;
        x2Helper.ac = clips;
        x2Helper.X2Img = x2Art;
        x2Helper.StoneImg = stoneArt;
        // The X2 win image lives in X2Win, apart from the case Drop.
        x2Helper.WinsImage = Picture("X2WinImage", x2Win);

        // The all-or-nothing case shares the Roulette, its ScrollPanel, the Buy button and the win panel
        GameObject x2Case = Obj("X2Case", bgMenu);
        // X2CaseHelper borrows the X2 game's add panel, selected panel, stats, item card, chosen
        // panel and info row, so both helpers write into the same objects.
        X2CaseHelper x2CaseHelper = x2Case.AddComponent<X2CaseHelper>();
        x2Case.AddComponent<AudioSource>();
        x2CaseHelper.Background = bgMenu;
        x2CaseHelper.Demonstration = demonstrationPanel;
        x2CaseHelper.DemonstrationObj = demonstrationItem;
        x2CaseHelper.DemonstrationItems = demonstrationItems;
        x2CaseHelper.ButtonBuy = buy.gameObject;
        x2CaseHelper.AddItemPanel = x2AddItems;
        x2CaseHelper.PlayerInfoObj = playerInfoObj;
        x2CaseHelper.InventoryContentObj = inventoryContent;
        x2CaseHelper.Inventory = inventory;
        x2CaseHelper.X2RoulleteItem = x2Tile;
        x2CaseHelper.Header = header;
        // The reel, win panel, win text and Drop come from the case Roulette, so this mode and
        // CaseScript build tiles in one ScrollPanel.
        x2CaseHelper.ScrollPanel = scrollPanel;
        x2CaseHelper.WinPlayerPanel = winPanel;
        x2CaseHelper.WinItemText = winItem;
        x2CaseHelper.SelectedItemsPanel = x2Selected;
        x2CaseHelper.RoulleteObj = roulette;
        // This helper gets an empty all-items array, unlike the two casino games.
        x2CaseHelper.AllAddedItems = Slots(0);
        x2CaseHelper.AllPlayerAddedItems = Slots(10);
        x2CaseHelper.X2Stats = x2Stats;
        x2CaseHelper.X2ItemObj = x2Item;
        x2CaseHelper.X2DemonstrationObjPanel = x2Chosen;
        x2CaseHelper.X2ItemInfoObj = x2Row;
        x2CaseHelper.Roullete = roulette;
        x2CaseHelper.Home = home;
        x2CaseHelper.MultiplyObjects = multiplyObjects;
        x2CaseHelper.CasePriceText = casePrice;
        // Both message objects are templates that stay under the inactive Prefabs holder.
        x2CaseHelper.X2CaseInventNotItemText = noItems.gameObject;
        x2CaseHelper.X2CaseNotPromoActivetText = noPromo.gameObject;
        x2CaseHelper.ac = clips;
        x2CaseHelper.X2Img = x2Art;
        x2CaseHelper.X2EmptyImg = emptyArt;
        x2CaseHelper.StoneImg = stoneArt;
        x2CaseHelper.WinsImage = drop;

        // Each close handler points back at its own game object and menus, and both share Header
        // and VisitAD.
        winPanelClose.JackpotHelperObj = jackpot;
        winPanelClose.JackpotMenu = jackpotMenu;
        winPanelClose.SelectedItemsPanel = jackpotSelected;
        winPanelClose.JackpotDemonstrationObjPanel = jackpotChosen;
        winPanelClose.Header = header;
        winPanelClose.VisitADMoneyObj = visitAD;
        x2WinPanelClose.X2HelperObj = x2;
        x2WinPanelClose.X2Menu = x2Menu;
        x2WinPanelClose.SelectedItemsPanel = x2Selected;
        x2WinPanelClose.X2DemonstrationObjPanel = x2Chosen;
        x2WinPanelClose.Header = header;
        x2WinPanelClose.VisitADMoneyObj = visitAD;

        // Wiring of the first panels, now that every object stands
        language.LanguagePanel = languagePanel;
        language.BGMenu = bgMenu;
        language.Load = load;
        language.SaveGameObj = save;
        language.InventoryText = inventoryText;
        language.GiveADMoneyText = giveADMoney;
        language.TotalWonText = totalWon;
        language.WaitingText = waiting;
        language.DemonstrationAgree = agree;
        language.DemonstrationCancel = cancelText;
        language.AddToInventoryText = addToInventory;
        language.VkBtn = vkBtn;
        // Only Case0 to Case12 get language fields; Case13 to Case17 keep the text they were built
        // with.
        language.CaseOneText = caseTexts[0];
        language.CaseTwoText = caseTexts[1];
        language.CaseThreeText = caseTexts[2];
        language.CaseFourText = caseTexts[3];
        language.CaseFiveText = caseTexts[4];
        language.CaseSixText = caseTexts[5];
        language.CaseSevenText = caseTexts[6];
        language.CaseEightText = caseTexts[7];
        language.CaseNineText = caseTexts[8];
        language.CaseTenText = caseTexts[9];
        language.CaseElevenText = caseTexts[10];
        language.CaseTwelveText = caseTexts[11];
        language.CaseThirteenText = caseTexts[12];

        // LoadGame is added to the Load object, which is still inactive.
        LoadGame loadGame = load.AddComponent<LoadGame>();
        loadGame.CurrentInv = inventoryContent;
        loadGame.Roullete = roulette;
        loadGame.Inventory = inventory;
        loadGame.Save = save;
        loadGame.GiveADMoneyText = giveADMoney;

        demonstration.Demonstration = demonstrationPanel;
        demonstration.DemonstrationItems = demonstrationItems;
        demonstration.DemonstrationObj = demonstrationItem;
        demonstration.Roullete = roulette;
        demonstration.Header = header;
        demonstration.Home = home;
        demonstration.CasePriceText = casePrice;
        demonstration.ScrollPanel = scrollPanel;
        demonstration.ButtonBuy = buy;
        demonstration.MultiplyObjects = multiplyObjects;
        // MultiplyCasesObj is Home because MultiplyCases sits on Home.
        demonstration.MultiplyCasesObj = home;
        demonstration.InventoryContentObj = inventoryContent;
        demonstration.X2Img = x2Art;
        demonstration.X2EmptyImg = emptyArt;
        demonstration.X2RoulleteItem = x2Tile;

        multiply.DemonstrationHelperObj = home;
        multiply.MultiplyBtnX1 = Picture("X1", multiplyObjects);
        // Named X2Multiply because "X2" already names the casino panel in Objects.
        multiply.MultiplyBtnX2 = Picture("X2Multiply", multiplyObjects);
        multiply.MultiplyBtnX3 = Picture("X3", multiplyObjects);
        // White marks a multiplier that is not chosen, and gold marks the chosen one.
        multiply.NormalColor = new Color(1, 1, 1, 1);
        multiply.MultipliedColor = new Color(1, 0.8f, 0, 1);

        panels.Home = home;
        panels.Inventory = inventory;
        panels.Demonstration = demonstrationPanel;
        panels.AccountPanel = account;
        panels.ButtonBuy = buy.gameObject;
        panels.InventoryText = inventoryText;
        panels.IAPPanel = iapPanel;
        panels.SaveObj = save;
        panels.CasinoPanel = casino;
        panels.JackPotPanel = jackpot;
        panels.X2Panel = x2;

        // Drop is the win panel's Image, which CaseScript sets to the stopping tile's sprite.
        caseScript.ScrollPanel = scrollPanel;
        caseScript.RoulleteItem = caseTile;
        caseScript.Inventory = inventory;
        caseScript.PanelWin = winPanel;
        caseScript.Drop = drop;

        takeIt.Home = home;
        takeIt.Header = header;
        // TakeItHelper gets the InventoryText and TotalWon objects, not their Text components.
        takeIt.InventoryText = inventoryText.gameObject;
        takeIt.PanelWin = winPanel;
        takeIt.Roulette = roulette;
        takeIt.TotalWon = totalWon.gameObject;
        takeIt.ScrollPanel = scrollPanel;
        takeIt.Drop = drop;
        takeIt.Save = save;
        takeIt.Inventory = inventory;
        takeIt.DemonstrationItems = demonstrationItems;
        takeIt.Demonstration = demonstrationPanel;
        takeIt.VisitADObject = visitAD;

        // Both Inventory and InventoryContent point at InventoryContent, while the InventoryHelper
        // itself sits on Inventory.
        inventoryHelper.Roullete = roulette;
        inventoryHelper.AllitemsIdsGameobject = allItems;
        inventoryHelper.Inventory = inventoryContent;
        inventoryHelper.ItemGameobject = inventoryItem;
        inventoryHelper.InventoryContent = inventoryContent;
        inventoryHelper.HomeMenu = home;

        // Runs after all wiring. A missing file or a bad number throws out through Build and then
        // Host.Start.
        LoadItems(itemsFile, caseScript, catalogue);
    }

    /// <summary>
    /// Fills the cases' tiers and the catalogue from the item file: one line per case item,
    /// "case;tier;name;price".
    /// </summary>
    static void LoadItems(string itemsFile, CaseScript caseScript, AllItemsIDS catalogue)
    {
        // Blank lines are skipped. A line needs four ;-separated fields, or f[3] throws. For
        // example '2;Good;Knife;900' gives case 2, tier Good, price 900 and a sprite named Knife.
        var items = File.ReadAllLines(itemsFile).Where(l => l.Trim() != "").Select(l => l.Split(';'))
            .Select(f => (Case: int.Parse(f[0]), Tier: f[1], Info: new AllItemsInfo { ItemName = f[2], ItemPrice = int.Parse(f[3]), GameImage = Art(f[2]) }))
            .ToList();
        // The tier must match Low, Normal or Good exactly, case included. A line with any other
        // tier reaches the catalogue but no case.
        AllItemsInfo[] Tier(int n, string tier) => items.Where(i => i.Case == n && i.Tier == tier).Select(i => i.Info).ToArray();
        // Makes one WSprites per number from 0 to the highest case listed, so a file with only
        // cases 0 and 3 gives four entries, with empty tiers at 1 and 2. A file with no items
        // makes Max throw.
        caseScript.ws = Enumerable.Range(0, items.Max(i => i.Case) + 1)
            .Select(n => new WSprites { Low = Tier(n, "Low"), Normal = Tier(n, "Normal"), Good = Tier(n, "Good") }).ToArray();
        // The catalogue keeps file order as name;price, with the same sprite objects as the tiers
        // at matching indices.
        catalogue.ItemNamePrice = items.Select(i => i.Info.ItemName + ";" + i.Info.ItemPrice).ToArray();
        catalogue.ItemImage = items.Select(i => i.Info.GameImage).ToArray();
    }
}
