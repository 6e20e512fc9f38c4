/*
 * Pins down the game rules behind the jobs, often one case per branch or per threshold. Random
 * outcomes are forced by seeding Unity's Random right before the command that draws from it; the
 * seed values are tied to the exact draw order of the game code, so any change to earlier draws
 * can move which tile or winner they give. Balances are set directly on MoneyNums to sit exactly
 * on either side of a boundary.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules that the jobs rest on. Where a branch needs a given outcome, Unity's Random is seeded.</summary>
public class RuleTests : GameTest
{
    [Theory]
    [InlineData(2, "X2", 3)]
    [InlineData(3, "Stone", 1)]
    public void X2ReelDoublesOnX2AndLosesOnStone(int seed, string tile, int items)
    {
        Play("Canvas SelectEnglish");
        AddTestItems(2);
        Play("Menu OpenCasinoPanel", "click X2Btn", "X2 AddItemMenuOpen", "X2AddItems/0 SelectItem", "X2 AddItems");
        // The seed is set after staking so that only the spin draws from it.
        Random.InitState(seed);
        Play("X2 StartX2", "wait 15");
        Assert.Equal(tile, TileAtPointer("X2Scroll").GetComponent<X2RoulleteInfo>().ItemName);
        // Of the two items, one is kept; X2 returns the staked one doubled, giving 3, and Stone
        // takes it, leaving 1.
        Assert.Equal(items, InventoryItems().Length);
    }

    [Theory]
    [InlineData(1, "X2", 2)]
    [InlineData(5, "Stone", 0)]
    public void AllOrNothingDoublesOnX2AndLosesOnStone(int seed, string tile, int items)
    {
        StartRich();
        Play("type PromoInput IxdaDexX2", "PromoCode ActivateCode");
        AddTestItems(1);
        Random.InitState(seed);
        Play("Inventory CloseInventory", "X2Case OpenDemonstrationOfCase", "click Buy", "wait 15");
        Assert.Equal(tile, TextOf("WinItem"));
        // The whole one-item inventory is staked, so X2 leaves 2 and Stone leaves 0.
        Assert.Equal(items, InventoryItems().Length);
    }

    [Theory]
    [InlineData(4, true)]
    [InlineData(1, false)]
    public void JackpotPaysThePlayerOnlyWhenThePlayerWins(int seed, bool playerWins)
    {
        Play("Canvas SelectEnglish");
        AddTestItems(1);
        Play("Menu OpenCasinoPanel", "click JackpotBtn", "Jackpot AddItemMenuOpen", "JackpotAddItems/0 SelectItem", "Jackpot AddItems");
        Random.InitState(seed);
        Play("Jackpot StartJackpot", "wait 35");
        Assert.Equal(playerWins, TextOf("WinnerName") == PlayerInfo.PlayerName);
        // The lone item is staked, so a winning player holds exactly the 41 pot entries, and a
        // losing one holds nothing.
        Assert.Equal(playerWins ? 41 : 0, InventoryItems().Length);
    }

    [Fact]
    public void CancelRefundsTheStakedItems()
    {
        Play("Canvas SelectEnglish");
        AddTestItems(2);
        Play("Menu OpenCasinoPanel", "click X2Btn", "X2 AddItemMenuOpen", "X2AddItems/0 SelectItem", "X2 AddItems");
        Assert.Single(InventoryItems());
        Play("X2 CancelAddedItems");
        Assert.Equal(2, InventoryItems().Length);
        Assert.Equal(0, Children("X2Selected"));
        Assert.False(JackpotHelper.roulleteStarted);

        // Selecting index 0 twice stakes both items, because a selected item leaves the add list
        // and the next item moves up to index 0.
        Play("Menu OpenCasinoPanel", "click JackpotBtn", "Jackpot AddItemMenuOpen", "JackpotAddItems/0 SelectItem", "JackpotAddItems/0 SelectItem", "Jackpot AddItems");
        Assert.Empty(InventoryItems());
        Play("Jackpot CancelAddedItems");
        Assert.Equal(2, InventoryItems().Length);
        Assert.Equal(0, JackPotMoneySetHelper.JackPotTotalMoneySet);
        // Cancelling writes both refunded entries back to the saved list in its comma-terminated
        // form.
        Assert.Equal("HP Spectre 13;89990,HP Spectre 13;89990,", PlayerPrefs.GetString("AllSavedThings"));
    }

    [Fact]
    public void NoMoreThanTenItemsAreStaked()
    {
        Play("Canvas SelectEnglish");
        AddTestItems(11);
        Play("Menu OpenCasinoPanel", "click X2Btn", "X2 AddItemMenuOpen");
        // Eleven selections stop at ten staked items; the eleventh stays in the inventory.
        for (int i = 0; i < 11; i++) Play("X2AddItems/0 SelectItem");
        Assert.Equal("10/10", TextOf("X2ItemLength"));
        Assert.Equal(10, Children("X2Chosen"));
        Play("X2 AddItems");
        Assert.Single(InventoryItems());
    }

    /// <summary>
    /// The video reward depends on the balance band, and each boundary value already belongs to the
    /// higher band.
    /// </summary>
    [Theory]
    [InlineData(99999, 500)]
    [InlineData(100000, 2000)]
    [InlineData(1000000, 5000)]
    [InlineData(10000000, 10000)]
    public void RewardedVideoPaysByBalance(double balance, double reward)
    {
        Play("Canvas SelectEnglish");
        MoneyNums.Money = balance;
        Play("VisitAD VisitAD");
        Assert.Equal(balance + reward, MoneyNums.Money);
    }

    [Fact]
    public void NoAdsStateShowsNoAdsAndPaysNoVideo()
    {
        Play("Canvas SelectEnglish");
        PlayerPrefs.SetString("ADState", "No_Ads");
        // A counter of 3 would show an interstitial on the next take, so its absence proves the
        // no-ads state suppresses it.
        PlayerPrefs.SetInt("Admob", 3);
        Restart();
        Play("key C");
        Assert.DoesNotContain("Ad shown", Play("VisitAD VisitAD"));
        Assert.Equal(50000010, MoneyNums.Money);
        Assert.DoesNotContain("Ad shown", Play("Home DemonstrationOpen 0", "click Buy", "wait 15", "click WinPanel"));
    }

    /// <summary>
    /// Each sale adds 89990, so 10009 ends at 99999, just below the first threshold, while 10010,
    /// 910010 and 9910010 land exactly on 100000, 1000000 and 10000000.
    /// </summary>
    [Theory]
    [InlineData(10009, "false", "false", "false")]
    [InlineData(10010, "true", "false", "false")]
    [InlineData(910010, "true", "true", "false")]
    [InlineData(9910010, "true", "true", "true")]
    public void SaleGivesEachMoneyAchievementFromItsThreshold(double balance, string at100000, string at1000000, string at10000000)
    {
        Play("Canvas SelectEnglish");
        MoneyNums.Money = balance;
        Play("Menu OpenInventory", "key F", "InventoryContent/0 SellItem");
        Assert.Equal(at100000, OpenPlayServices.b_achive100000Money);
        Assert.Equal(at1000000, OpenPlayServices.b_achive1000000Money);
        Assert.Equal(at10000000, OpenPlayServices.b_achive10000000Money);
        Assert.Equal(at100000 == "true", Play("PlayServices ShowAchivments").Contains("YOUR_ACHIEVEMENT_100000_MONEY_ID: 100%"));
    }

    [Fact]
    public void SellAndStakeRemoveOnlyTheirOwnEntriesFromTheSavedList()
    {
        Play("Canvas SelectEnglish");
        // The duplicate Pen entry checks that a sale removes only one matching entry, not every
        // copy.
        PlayerPrefs.SetString("AllSavedThings", "Pen;20,Pen;20,Cap;500,");
        Restart();
        Play("Menu OpenInventory", "InventoryContent/0 SellItem");
        Assert.Equal("Pen;20,Cap;500,", PlayerPrefs.GetString("AllSavedThings"));
        // Index 1 is Cap once one Pen has been sold; staking it removes only Cap from the saved
        // list.
        Play("Menu OpenCasinoPanel", "click X2Btn", "X2 AddItemMenuOpen", "X2AddItems/1 SelectItem", "X2 AddItems");
        Assert.Equal("Pen;20,", PlayerPrefs.GetString("AllSavedThings"));
        Assert.Equal(new[] { "Pen;20" }, InventoryItems());
    }

    [Fact]
    public void BuyWithTooLittleMoneyDoesNothing()
    {
        Play("Canvas SelectEnglish");
        MoneyNums.Money = 150;
        Play("Home DemonstrationOpen 0");
        // The balance drops after the case is opened, so the check made when Buy is clicked is
        // what refuses the purchase.
        MoneyNums.Money = 50;
        Play("click Buy", "wait 15");
        Assert.Equal(50, MoneyNums.Money);
        Assert.Equal(0, CaseOpenedNums.CaseOpened);
        Assert.False(Active("WinPanel"));
        Assert.Empty(InventoryItems());
    }

    [Fact]
    public void RussianChoiceIsKeptWithTheSavedMoney()
    {
        Play("Canvas SelectRussian", "VisitAD VisitAD");
        Restart();
        Assert.False(Active("Language"));
        Assert.Equal("Инвентарь", TextOf("InventoryText"));
        // The Russian start plus the 500 video reward for a balance below 100000 gives 1500.
        Assert.Equal("1500", TextOf("Money"));
    }

    [Fact]
    public void RateLaterAsksAgainAndNoNeverAsks()
    {
        Play("Canvas SelectEnglish", "wait 601", "Rate AskMeLater");
        Assert.False(Active("RatePanel"));
        Play("wait 601");
        Assert.True(Active("RatePanel"));
        Play("Rate NoLike");
        Assert.False(Active("RatePanel"));
        Restart();
        // Refusing the prompt is saved, so it stays hidden even after a new start and a further
        // 601 seconds.
        Play("wait 601");
        Assert.False(Active("RatePanel"));
    }
}
