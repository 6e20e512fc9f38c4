/*
 * Each test drives one player-facing job from a fresh start, using only typed commands, clicks and
 * waits, and then checks the scene, the static counters and PlayerPrefs. Tests that need
 * persistence call Restart midway, which resets statics but keeps the same prefs file, so anything
 * asserted after Restart must have been saved. Random outcomes, such as reel stops and jackpot
 * winners, are never fixed here; assertions instead compare the result with whatever tile stopped
 * at the pointer, and branch on it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of JOBS.md, started as the player starts it.</summary>
public class JobTests : GameTest
{
    /// <summary>
    /// Inventory entry in the InventoryItems form "name;price" for the item the F key adds.
    /// </summary>
    const string HP = "HP Spectre 13;89990";

    [Fact]
    public void J01_LanguageChosenOnceEnglishStartsAtTenAndBForgetsIt()
    {
        Assert.True(Active("Language"));
        Assert.False(Active("BGMenu"));
        // Ten is the English starting balance; the video then adds 500 for a balance below 100000,
        // so the saved value read after Restart is 510.
        Play("Canvas SelectEnglish");
        Assert.Equal("10", TextOf("Money"));
        Assert.Equal("Inventory", TextOf("InventoryText"));
        Assert.False(Active("Language"));
        Play("VisitAD VisitAD");

        Restart();
        Assert.False(Active("Language"));
        Assert.Equal("Inventory", TextOf("InventoryText"));
        Assert.Equal("510", TextOf("Money"));

        // The B key clears the saved language choice, so the next start shows the language panel
        // again.
        Play("key B");
        Restart();
        Assert.True(Active("Language"));
    }

    [Fact]
    public void J02_LoadMovesOldIntKeysAndRestoresTheSaveAndKWipesIt()
    {
        Play("Canvas SelectRussian");
        // These are the old int-keyed saves; negative values are used so that the positive 150000
        // and 7 read back show the load converts them rather than copying them.
        PlayerPrefs.SetInt("Money", -150000);
        PlayerPrefs.SetInt("TotalMoney", -7);
        PlayerPrefs.SetInt("CaseOpened", 3);
        PlayerPrefs.SetString("AllSavedThings", "Pen;20,Cap;500,");

        Restart();
        Assert.Equal("150000", TextOf("Money"));
        Assert.Equal(7, MoneyNums.TotalMoney);
        Assert.Equal(3, CaseOpenedNums.CaseOpened);
        Assert.Equal(new[] { "Pen;20", "Cap;500" }, InventoryItems());
        // After the load, the int keys are gone and the values sit under the string keys MoneyS
        // and TotalMoneyS.
        Assert.False(PlayerPrefs.HasKey("Money") || PlayerPrefs.HasKey("TotalMoney"));
        Assert.Equal("150000", PlayerPrefs.GetString("MoneyS"));
        Assert.Equal("7", PlayerPrefs.GetString("TotalMoneyS"));
        // A balance of 150000 is in the 100000 band, so the Russian video button offers 2000,
        // matching RewardedVideoPaysByBalance.
        Assert.Equal("Получить 2000 рублей", TextOf("GiveADMoney"));

        Play("key K");
        Assert.False(PlayerPrefs.HasKey("MoneyS"));
    }

    [Fact]
    public void J03_BalanceShownAndCAddsTestMoney()
    {
        Play("Canvas SelectEnglish");
        Assert.Equal("10", TextOf("Money"));
        Play("key C");
        Assert.Equal("50000010", TextOf("Money"));
    }

    [Fact]
    public void J04_ViewCaseShowsPriceAndItemsAndCancelGoesHome()
    {
        StartRich();
        Play("Home DemonstrationOpen 5");
        Assert.Equal("Цена: 30000", TextOf("CasePrice"));
        Assert.True(Active("Demonstration"));
        Assert.False(Active("Home"));
        string shown = Play("show DemonstrationItems");
        // Each demonstration tile holds its price text two children deep; the four prices are the
        // fixed contents of case 5.
        Assert.Equal(new[] { "9000₽", "15000₽", "32000₽", "90000₽" }, Obj("DemonstrationItems").transform.Cast<Transform>()
            .Select(t => t.GetChild(0).GetChild(0).GetComponent<Text>().text));
        Assert.Contains("[iPhone X]", shown);

        Play("Home Cancel");
        Assert.True(Active("Home"));
        Assert.False(Active("Demonstration"));
        // Cancel destroys the demonstration tiles as well as switching screens.
        Assert.Equal(0, Children("DemonstrationItems"));
    }

    [Fact]
    public void J05_MultiplyFollowsThePriceAndBuysThatManyCases()
    {
        StartRich();
        // The multiplier scales the base price of case 1 (500), giving 1000 for x2; selecting x1
        // and then x3 shows it recomputes from the base rather than compounding.
        Play("Home DemonstrationOpen 1", "Home MultiPlyX2");
        Assert.Equal("Цена: 1000", TextOf("CasePrice"));
        Play("Home MultiPlyX1");
        Assert.Equal("Цена: 500", TextOf("CasePrice"));
        Play("Home MultiPlyX3");
        Assert.Equal("Цена: 1500", TextOf("CasePrice"));

        Play("click Buy");
        Assert.Equal(50000010 - 1500, MoneyNums.Money);
        // The 98 is the opened-case count that StartRich leaves (J17's leaderboard reports it);
        // buying at x3 adds three.
        Assert.Equal(98 + 3, CaseOpenedNums.CaseOpened);
        Play("wait 15");
        Assert.Equal(3, InventoryItems().Length);
        // All three items are identical, so one spin decides the drop for every case bought.
        Assert.Single(InventoryItems().Distinct());
    }

    [Fact]
    public void J06_OpenCasePaysSpinsAndGivesTheTileTheReelStopsOn()
    {
        StartRich();
        Play("Home DemonstrationOpen 5", "click Buy");
        Assert.Equal(50000010 - 30000, MoneyNums.Money);
        // A second Buy while the reel is still spinning costs nothing and opens nothing.
        Play("click Buy");
        Assert.Equal(50000010 - 30000, MoneyNums.Money);
        Assert.False(Active("WinPanel"));

        Play("wait 15");
        Assert.True(Active("WinPanel"));
        ItemInfo stopped = TileAtPointer("ScrollPanel").GetComponent<ItemInfo>();
        // The won item is the tile under the pointer after the reel stops; its name doubles as the
        // drop sprite's name.
        Assert.Equal(stopped.ItemName, Obj("Drop").GetComponent<Image>().sprite.name);
        string item = stopped.ItemName + ";" + stopped.ItemPrice;
        Assert.Equal(new[] { item }, InventoryItems());

        Restart();
        Assert.Equal(new[] { item }, InventoryItems());
        Assert.Equal(50000010 - 30000, MoneyNums.Money);
    }

    [Fact]
    public void J07_TakeItResetsTheReelAndShowsAnAdEveryFourthTake()
    {
        StartRich();
        // The ad counter is preset to 2, so only two takes are needed to reach the fourth one.
        PlayerPrefs.SetInt("Admob", 2);
        Play("Home DemonstrationOpen 0", "click Buy", "wait 15");
        Assert.DoesNotContain("Ad shown", Play("click WinPanel"));
        Assert.False(Active("WinPanel"));
        Assert.True(Active("Roulette"));
        // Taking the prize moves the reel back to its starting offset of -2.
        Assert.Equal(-2f, ((RectTransform)Obj("ScrollPanel").transform).offsetMin.x);
        Assert.Equal(3, PlayerPrefs.GetInt("Admob"));

        Play("click Buy", "wait 15");
        // The take that would raise the counter from 3 to 4 shows the interstitial and sets the
        // counter back to 0.
        Assert.Contains("Ad shown: interstitial", Play("click WinPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("Admob"));
    }

    [Fact]
    public void J08_InventorySellsAnItemAndCloses()
    {
        Play("Canvas SelectEnglish");
        AddTestItems(1);
        Assert.True(Active("Inventory"));
        Assert.False(Active("Home"));
        Assert.Equal(new[] { HP }, InventoryItems());
        // The show command prints the text in quotes; splitting on '"' and taking index 1 picks
        // out the price label.
        Assert.Equal("89990₽", Play("show InventoryContent/0/0/0").Trim().Split('"')[1]);

        Play("InventoryContent/0 SellItem");
        // 10 starting money plus the 89990 sale gives 90000, and lifetime earnings grow by the
        // sale alone.
        Assert.Equal(90000, MoneyNums.Money);
        Assert.Equal(89990, MoneyNums.TotalMoney);
        Assert.Empty(InventoryItems());
        Assert.Equal("", PlayerPrefs.GetString("AllSavedThings"));
        // 90000 is still below the 100000 achievement threshold.
        Assert.Equal("false", OpenPlayServices.b_achive100000Money);
        Assert.Contains("YOUR_LEADERBOARD_MONEY_ID: 90000", Play("PlayServices ShowLeaderboard"));

        Play("Inventory CloseInventory");
        Assert.False(Active("Inventory"));
        Assert.True(Active("Home"));
    }

    [Fact]
    public void J09_ScreensStorePageAndGroupPage()
    {
        Play("Canvas SelectRussian", "Menu OpenCasinoPanel");
        Assert.True(Active("Casino"));
        Assert.False(Active("Home"));
        Play("Menu OpenAccountPanel");
        Assert.True(Active("Account"));
        Assert.False(Active("Casino"));
        Play("Menu OpenIAPPanel");
        Assert.True(Active("IAPPanel"));
        Play("Menu ShowHome");
        Assert.True(Active("Home"));
        Assert.False(Active("Account"));

        Assert.Contains("Open URL: market://details?id=com.ObsaTro.CSG", Play("Menu OpenCaseSinlulatorGamesLink"));
        Assert.Contains("Open URL: https://vk.com/ixdadex_games", Play("Menu OpenVKGroup"));
        Assert.Contains("YOUR_ACHIEVEMENT_OPEN_GROUP_ID: 100%", Play("PlayServices ShowAchivments"));
    }

    [Fact]
    public void J10_JackpotWinnerTakesAllAndClosingResets()
    {
        Play("Canvas SelectEnglish");
        AddTestItems(2);
        Play("Menu OpenCasinoPanel", "click JackpotBtn", "Jackpot AddItemMenuOpen");
        Assert.Equal(2, Children("JackpotAddItems"));
        Play("JackpotAddItems/0 SelectItem", "Jackpot AddItems");
        Assert.Equal(new[] { HP }, InventoryItems());
        Assert.Equal(1, Children("JackpotSelected"));
        Play("Jackpot ChangeHardLevel");
        Assert.Equal("Easy", TextOf("HardLevel"));

        Play("Jackpot StartJackpot", "wait 35");
        // The round fills the pot to 41 entries: the player's one stake plus those of the other
        // bettors.
        Assert.Equal(41, Children("JackpotSelected"));
        Assert.True(Active("JackpotWin"));
        string winner = TextOf("WinnerName");
        Assert.Equal(winner, TileAtPointer("JackpotScroll").GetComponent<JackpotRoulleteInfo>().PlayerName);
        if (winner == PlayerInfo.PlayerName)
        {
            // A winner keeps the unstaked item and receives all 41 pot entries, giving 42.
            Assert.Equal(42, InventoryItems().Length);
        }
        else
        {
            Assert.Equal(new[] { HP }, InventoryItems());
        }

        Play("Jackpot AddItemMenuOpen", "JackpotAddItems/0 SelectItem");
        // Selecting an item after a finished round brings the running stake total back in line
        // with the pot total.
        Assert.Equal(JackPotMoneySetHelper.JackPotTotalMoneySet, JackPotMoneySetHelper.JackPotMoneySet);
        Play("Jackpot AddItems");
        // Adding after a finished round starts a new pot holding only the new stake.
        Assert.Equal(1, Children("JackpotSelected"));

        Play("click JackpotWin");
        Assert.False(Active("JackpotWin"));
        Assert.True(Active("Header"));
        Assert.True(Active("JackpotMenu"));
        Assert.Equal(0, Children("JackpotSelected"));
        Assert.Equal(0, JackPotMoneySetHelper.JackPotTotalMoneySet);
        Assert.All(Obj("Jackpot").GetComponent<JackpotHelper>().AllAddedItems, s => Assert.Equal("", s));
    }

    [Fact]
    public void J11_X2DoublesOrLosesTheStakeAndClosingResets()
    {
        Play("Canvas SelectEnglish");
        AddTestItems(2);
        Play("Menu OpenCasinoPanel", "click X2Btn", "X2 AddItemMenuOpen", "X2AddItems/0 SelectItem", "X2 AddItems");
        Assert.Equal(new[] { HP }, InventoryItems());
        Assert.Equal("Items: 1/10", TextOf("X2Items"));

        Play("X2 StartX2", "wait 15");
        Assert.True(Active("X2Win"));
        string stopped = TileAtPointer("X2Scroll").GetComponent<X2RoulleteInfo>().ItemName;
        Assert.Equal(stopped, Obj("X2WinImage").GetComponent<Image>().sprite.name);
        // On an X2 stop, the one staked item comes back doubled next to the kept one, giving 3; on
        // any other stop, only the kept one remains.
        Assert.Equal(stopped == "X2" ? 3 : 1, InventoryItems().Length);
        Play("X2 AddItemMenuOpen", "X2 CancelAddedItems");
        // Cancelling after the round refunds nothing, because the stake was already settled.
        Assert.Equal(stopped == "X2" ? 3 : 1, InventoryItems().Length);

        Play("click X2Win");
        Assert.False(Active("X2Win"));
        Assert.False(Active("X2Roullete"));
        Assert.True(Active("X2Stats"));
        Assert.Equal(0, Children("X2Selected"));
        Assert.Equal(0, X2ItemInfo.ItemsSelected);
    }

    [Fact]
    public void J12_AllOrNothingCaseLockedEmptyThenStakesTheWholeInventory()
    {
        StartRich();
        // The all-or-nothing case stays locked until the IxdaDexX2 code is active; the refusal
        // appears in the BGMenu message.
        Assert.Contains("Сначала активируйте промо-код", Play("X2Case OpenDemonstrationOfCase", "show BGMenu"));
        Play("type PromoInput IxdaDexX2", "PromoCode ActivateCode");
        Assert.Contains("В инвентаре нет предметов", Play("X2Case OpenDemonstrationOfCase", "show BGMenu"));
        Assert.True(Active("Home"));

        AddTestItems(2);
        Play("Inventory CloseInventory", "X2Case OpenDemonstrationOfCase");
        Assert.Equal("Все или ничего", TextOf("CasePrice"));
        Assert.True(Active("Roulette"));
        Play("click Buy");
        // Buying stakes every inventory item at once, so the inventory is empty while the reel
        // spins.
        Assert.Empty(InventoryItems());

        Play("wait 15");
        Assert.True(Active("WinPanel"));
        // With two items staked, an X2 stop returns four; any other stop returns none.
        Assert.Equal(TextOf("WinItem") == "X2" ? 4 : 0, InventoryItems().Length);
        Play("click WinPanel");
        Assert.True(Active("Home"));
        Assert.False(Active("Demonstration"));
    }

    [Fact]
    public void J13_PromoCodesEachOnceOnlyWith20000()
    {
        Play("Canvas SelectEnglish", "type PromoInput IxdaDexGM", "PromoCode ActivateCode");
        // Codes are refused below a balance of 20000, and the money stays at 10.
        Assert.Equal("У вас денег меньше 20000", TextOf("PromoMessage"));
        Assert.Equal(10, MoneyNums.Money);

        Play("key C", "PromoCode ActivateCode");
        string gained = TextOf("PromoMessage").Replace("Вы получили: ", "");
        // This code grants a variable amount, so the test reads it from the message and checks
        // that the balance grew by exactly that much.
        Assert.Equal(50000010 + double.Parse(gained), MoneyNums.Money);
        Play("PromoCode ActivateCode");
        Assert.Equal("Вы уже активировали этот промо-код", TextOf("PromoMessage"));
        Assert.Equal(50000010 + double.Parse(gained), MoneyNums.Money);

        Play("type PromoInput IxdaDexGL", "PromoCode ActivateCode");
        Assert.Equal("Вы получили: +2 лвл", TextOf("PromoMessage"));
        Assert.Equal("Level 2", TextOf("Level"));
        Play("type PromoInput IxdaDexX2", "PromoCode ActivateCode");
        Assert.Equal("Успешно активированно", TextOf("PromoMessage"));
        Play("type PromoInput nothing", "PromoCode ActivateCode");
        // An input that matches no code also gets this message.
        Assert.Equal("Вы уже активировали этот промо-код", TextOf("PromoMessage"));

        Restart();
        // Used codes and the level they gave survive a new start.
        Play("key C", "type PromoInput IxdaDexGL", "PromoCode ActivateCode");
        Assert.Equal("Вы уже активировали этот промо-код", TextOf("PromoMessage"));
        Assert.Equal("Level 2", TextOf("Level"));
    }

    [Fact]
    public void J14_LevelUpEvery1000PointsPaysAndReports()
    {
        Play("Canvas SelectEnglish");
        // Each E press adds 150 points, so six presses give 900, still below the 1000 a level
        // needs.
        for (int i = 0; i < 6; i++) Play("key E");
        Assert.Equal("Level 0", TextOf("Level"));
        Play("key E");
        Assert.Equal(1, LevelHelper.Level);
        Assert.True(Active("LevelUp"));
        Assert.Equal("+1000", TextOf("LevelUp"));
        // The seventh press gives 1050 points, which reaches level 1 and pays 1000.
        Assert.Equal(1050, PlayerPrefs.GetInt("AllPoints"));
        Assert.Contains("YOUR_LEADERBOARD_LEVEL_ID: 1", Play("PlayServices ShowLeaderboard"));

        Play("wait 3");
        Assert.False(Active("LevelUp"));
        // The reward is credited when the level-up banner closes: 10 + 1000 = 1010.
        Assert.Equal(1010, MoneyNums.Money);
        // The slider shows the points beyond the last level threshold: 1050 - 1000 = 50.
        Assert.Equal(50, Obj("LevelSlider").GetComponent<Slider>().value);

        Play("key C", "type PromoInput IxdaDexGL", "PromoCode ActivateCode", "wait 1");
        Assert.Equal("Level 3", TextOf("Level"));
        // Levels granted by a code leave the points and the slider unchanged.
        Assert.Equal(50, Obj("LevelSlider").GetComponent<Slider>().value);

        Play("key R");
        Assert.False(PlayerPrefs.HasKey("AllPoints"));
    }

    [Fact]
    public void J15_RewardedVideoPaysAndAdPanelsClose()
    {
        Play("Canvas SelectEnglish");
        Assert.Contains("Ad shown: rewardedVideo", Play("VisitAD VisitAD"));
        // 10 + 500 = 510, since the balance is below 100000.
        Assert.Equal(510, MoneyNums.Money);

        // These panels are opened by hand so that each close command has something to close.
        Obj("HaveMore").SetActive(true);
        Obj("NoInternet").SetActive(true);
        Obj("ErrorAD").SetActive(true);
        Play("VisitAD InHaveMorePanel", "VisitAD NoInternet", "VisitAD ErrorAdOFF");
        Assert.False(Active("HaveMore") || Active("NoInternet") || Active("ErrorAD"));
    }

    [Fact]
    public void J16_NoAdsPurchaseIsNotPaidByTheStore()
    {
        Play("Canvas SelectEnglish", "Menu OpenIAPPanel");
        // With no store controller set up, the purchase never completes, and nothing changes or is
        // saved.
        Assert.Contains("not paid", Play("click IAPBuy"));
        Assert.Equal("WithAD", IAPHelper.ADState);
        Assert.Equal(10, MoneyNums.Money);
        Assert.False(PlayerPrefs.HasKey("ADState"));
    }

    /// <summary>
    /// Store stub that completes every purchase at once by calling its listener's ProcessPurchase.
    /// </summary>
    class PaidStore : IStoreController
    {
        public IStoreListener Listener;
        public void InitiatePurchase(string productId) { Listener.ProcessPurchase(new PurchaseEventArgs()); }
    }

    [Fact]
    public void J16_PaidNoAdsPurchaseGrantsThePack()
    {
        Play("Canvas SelectEnglish", "Menu OpenIAPPanel");
        PurchaseManager manager = Obj("IAP").GetComponent<PurchaseManager>();
        // The manager becomes both the controller's owner and the listener, so clicking buy goes
        // straight to its own ProcessPurchase.
        manager.OnInitialized(new PaidStore { Listener = manager }, null);
        Play("click IAPBuy");
        Assert.Equal("No_Ads", IAPHelper.ADState);
        // The no-ads pack pays 1000000 on top of the 10 starting money.
        Assert.Equal(1000010, MoneyNums.Money);
        Assert.Equal("No_Ads", PlayerPrefs.GetString("ADState"));
    }

    [Fact]
    public void J17_ScoresAtStartAndAchievementsKeptAcrossStarts()
    {
        StartRich();
        Play("Menu OpenInventory", "key F", "InventoryContent/0 SellItem");
        // The restart shows that scores are reported and achievements read back at start-up:
        // 50000010 + 89990 = 50090000.
        Restart();
        Assert.Equal("true", OpenPlayServices.b_achive100000Money);
        string boards = Play("PlayServices ShowLeaderboard");
        Assert.Contains("YOUR_LEADERBOARD_MONEY_ID: 50090000", boards);
        Assert.Contains("YOUR_LEADERBOARD_TOTAL_MONEY_ID: 500089990", boards);
        Assert.Contains("YOUR_LEADERBOARD_CASES_OPENED_ID: 98", boards);
        Assert.Contains("Achievements:", Play("PlayServices ShowAchivments"));
    }

    [Fact]
    public void J18_RatePromptAfterTenMinutes()
    {
        // The rate prompt appears once 600 seconds of play pass; 599 is just short of that, and
        // 601 is past it.
        Play("Canvas SelectEnglish", "wait 599");
        Assert.False(Active("RatePanel"));
        Play("wait 2");
        Assert.True(Active("RatePanel"));

        Assert.Contains("Open URL: market://details?id=com.examplestudio.casegame", Play("Rate RateIsGood"));
        Assert.False(Active("RatePanel"));
        // Rating pays 15000 on top of the 10 starting money and saves the choice so the prompt is
        // not asked again.
        Assert.Equal(15010, MoneyNums.Money);
        Assert.Equal("true", PlayerPrefs.GetString("Rated"));
    }

    [Fact]
    public void J19_SoundOnAndOff()
    {
        // Toggling mutes the music and swaps the button sprite; a second toggle restores both.
        Play("Canvas SelectEnglish", "Sound SoundChange");
        Assert.True(Obj("Music").GetComponent<AudioSource>().mute);
        Assert.Equal("SoundOff", Obj("Sound").GetComponent<Image>().sprite.name);
        Play("Sound SoundChange");
        Assert.False(Obj("Music").GetComponent<AudioSource>().mute);
        Assert.Equal("SoundOn", Obj("Sound").GetComponent<Image>().sprite.name);
    }
}
