/*
 * Plays the game's menu screens through the example host, one separate process per Host, each with
 * its own new prefs file and seed 1. Each test sends clicks, typed text, waits and pointer moves,
 * then checks the printed screen, finding values by an object's name or path. A restart is a
 * second Host on the first one's prefs file after Quit, which saves, so the asserts after it check
 * what was kept. The coin sums that the asserts trace start from the 5000 coins of a new profile.
 */
using Xunit;

/// <summary>
/// The menu jobs, played through the example host on a new profile and after a restart.
/// </summary>
public class MenuJobTests
{
    [Fact]
    public void MenuShowsANewProfileAndTheSameAfterARestart()
    {
        using var game = new Host();
        // Show sends "show" and reads up to the blank line, so the result also holds lines printed
        // before the screen, such as the lobby music line.
        string s = game.Show();
        Assert.Contains("sound: Music_LOBBY", s);
        string name = Host.Value(s, "txtPlayerName");
        // The name is made for a new profile, Player and four digits; the restart below must give
        // back this exact name.
        Assert.Matches("^Player\\d{4}$", name);
        Assert.Equal("5000", Host.Value(s, "Menu/txtCoins"));
        // Value returns a single printed line, so the backslash and n pairs are characters in the
        // text, not line breaks; 1/60 matches the challenge count in the profile test.
        Assert.Equal("Challenge \\n Single Player \\n1/60", Host.Value(s, "txtMapDes"));
        game.Do("click btnBout");
        s = game.Show();
        // With 5000 coins only tier 0, at 500, is open; a later test opens tiers 3 and 4 by
        // raising the balance to 10800 and 20800.
        Assert.Equal("500", Host.Value(s, "btn0/Button/Text"));
        for (int i = 1; i <= 4; i++)
            Assert.Equal("LOCKED", Host.Value(s, "btn" + i + "/Button/Text"));
        // Quit saves the prefs file, which the next Host reads as a restarted game.
        game.Quit();

        using var again = new Host(game.Prefs);
        s = again.Show();
        Assert.Equal(name, Host.Value(s, "txtPlayerName"));
        Assert.Equal("5000", Host.Value(s, "Menu/txtCoins"));
    }

    [Fact]
    public void ProfileChangesTheAvatarAndTheNameEverywhereAndKeepsThem()
    {
        using var game = new Host();
        game.Do("click btnOpenInfo");
        string s = game.Show();
        Assert.Equal("5000", Host.Value(s, "Info/txtCoins"));
        // The next two lines show how a share is printed: 0/0 gives 00%, and 1/60, about 1.7%,
        // rounds to 02%.
        Assert.Equal("0", Host.Value(s, "txtOne"));
        Assert.Equal("Classic matches won : 0/0(00%)", Host.Value(s, "txtDes0"));
        Assert.Equal("Challenge mode won : 1/60(02%)", Host.Value(s, "txtDes1"));
        // "click 3" picks the third avatar, shown below as icon3; the typed name has 19 characters
        // and comes back as its first 14.
        game.Do("click btnOpenChange", "click 3", "type txtPlayerName2 Axe_Thrower_Supreme", "click btnSure");
        s = game.Show();
        Assert.Equal("Axe_Thrower_Su", Host.Value(s, "Menu/txtPlayerName"));
        Assert.Contains("Menu/imgIcon <icon3>", s);
        // After the change panel closes, the Info panel shows the new name and avatar too.
        game.Do("click btnCloseChange");
        s = game.Show();
        Assert.Equal("Axe_Thrower_Su", Host.Value(s, "Info/txtPlayerName"));
        Assert.Contains("Info/imgIcon <icon3>", s);
        // A new name alone keeps the avatar.
        game.Do("click btnOpenChange", "type txtPlayerName2 Lumberjack", "click btnSure", "click btnCloseChange", "click btnClose", "click btnMap");
        s = game.Show();
        Assert.Equal("Lumberjack", Host.Value(s, "Map/txtPlayerName"));
        Assert.Contains("Map/imgIcon <icon3>", s);
        game.Do("click btnWeapon");
        s = game.Show();
        Assert.Equal("Lumberjack", Host.Value(s, "Weapon/txtPlayerName"));
        Assert.Contains("Weapon/imgIcon <icon3>", s);
        game.Quit();

        // The name and avatar kept over a restart are the last ones confirmed.
        using var again = new Host(game.Prefs);
        s = again.Show();
        Assert.Equal("Lumberjack", Host.Value(s, "Menu/txtPlayerName"));
        Assert.Contains("Menu/imgIcon <icon3>", s);
    }

    [Fact]
    public void MapOpensLevelOneShowsItsHintAndIgnoresALockedLevel()
    {
        using var game = new Host();
        game.Do("click btnMap");
        string s = game.Show();
        Assert.Equal("1", Host.Value(s, "Level1/txtLevel"));
        // A locked level shows the locked map sprite and no level number.
        Assert.Contains("Level2/imgMap <mapLockedBg>", s);
        Assert.Null(Host.Value(s, "Level2/txtLevel"));
        game.Do("click Level2");
        // Clicking a locked level opens no hint, so txtCurrentLevel stays absent.
        Assert.Null(Host.Value(game.Show(), "txtCurrentLevel"));
        game.Do("click Level1");
        s = game.Show();
        Assert.Equal("Level 1", Host.Value(s, "txtCurrentLevel"));
        // Level 1's three target scores rise 2, 4, 6, in the order of their indexes.
        Assert.Equal(new[] { "2", "4", "6" }, new[] { 0, 1, 2 }.Select(i => Host.Value(s, "txtTargetScore" + i)));
        Assert.Equal("Achieve the target score with 3 throwing", Host.Value(s, "txtDes"));
        game.Do("click btnCloseHint");
        Assert.Null(Host.Value(game.Show(), "txtCurrentLevel"));
        game.Do("click btnBack");
        // btnBout is only shown on the menu, so its presence proves Back went home.
        Assert.Contains("[btnBout]", game.Show());
    }

    [Fact]
    public void WeaponsShowPricesBuyWithinTheBalanceEquipAndShowPowerUps()
    {
        using var game = new Host();
        game.Do("click btnWeapon");
        string s = game.Show();
        // Nine weapons are listed; the first, owned from the start, is the one marked EQUIPPED.
        Assert.Equal(9, Host.Count(s, "[weapon(Clone)]"));
        Assert.Contains("imgEquiped/Text = EQUIPPED", s);
        // The number after a name picks one of several objects of that name, 1 for the first up to
        // 9 for the last.
        game.Do("click weapon(Clone) 2");
        s = game.Show();
        Assert.Equal("1000", Host.Value(s, "btnBuyWeapon/txtPrice"));
        Assert.Equal("3%", Host.Value(s, "txtPower"));
        Assert.DoesNotContain("EQUIPPED", s);
        game.Do("click btnBuyWeapon");
        s = game.Show();
        // Buying takes the 1000 price from 5000, leaving 4000, and equips the new weapon at once.
        Assert.Equal("4000", Host.Value(s, "Weapon/txtCoins"));
        Assert.Contains("EQUIPPED", s);
        game.Do("click weapon(Clone) 9", "click btnBuyWeapon");
        s = game.Show();
        // Weapon 9 costs more than 4000, so the purchase changes nothing and the buy button stays.
        Assert.Equal("4000", Host.Value(s, "Weapon/txtCoins"));
        Assert.Contains("[btnBuyWeapon]", s);
        game.Do("click weapon(Clone) 1");
        // An owned weapon that is not in use offers Equip instead of Buy.
        Assert.Contains("[btnEquipWeapon]", game.Show());
        game.Do("click btnEquipWeapon");
        s = game.Show();
        Assert.Contains("EQUIPPED", s);
        Assert.DoesNotContain("[btnEquipWeapon]", s);
        game.Do("click btnProp");
        s = game.Show();
        // A new profile has none of either prop, so both show X0.
        Assert.Equal("X0", Host.Value(s, "txtFangDajing"));
        Assert.Equal("X0", Host.Value(s, "txtWuFeng"));
    }

    [Fact]
    public void ShopBundlesTakeTheirPriceRaiseTheCountAndVideoPays()
    {
        using var game = new Host();
        game.Do("click btnShop", "click btnShopItem1", "click btnShopItem5", "click btnVideoFreeCoins");
        string s = game.Show();
        // Together the two bundles and the video take 800 from 5000: the bundles' prices less what
        // the video pays.
        Assert.Equal("4200", Host.Value(s, "Shop/txtCoins"));
        Assert.Equal(1, Host.Count(s, "ad: rewarded video watched"));
        for (int i = 0; i < 5; i++)
            game.Do("click btnShopItem5");
        game.Do("click btnShopItem2");
        // Five more of bundle 5 and one of bundle 2 take the balance from 4200 to 200.
        Assert.Equal("200", Host.Value(game.Show(), "Shop/txtCoins"));
        game.Do("click btnWeapon", "click btnProp");
        s = game.Show();
        Assert.Equal("X3", Host.Value(s, "txtFangDajing"));
        // The props rose from X0 to X3 and X30 through these bundles.
        Assert.Equal("X30", Host.Value(s, "txtWuFeng"));
    }

    [Fact]
    public void FreeCoinsPayTheHourlyCoinsOnceThenCountDownAcrossARestart()
    {
        using var game = new Host();
        game.Do("click btnFree", "click btnFreeCoins", "wait 2");
        string s = game.Show();
        // The free coins pay 500, 5000 to 5500, then the button is hidden and an hour-long
        // countdown starts; after two seconds it reads 00:59:5x.
        Assert.Equal("5500", Host.Value(s, "Menu/txtCoins"));
        Assert.DoesNotContain("[btnFreeCoins]", s);
        Assert.Matches("^00:59:5\\d$", Host.Value(s, "txtFreeCoinsTimer"));
        game.Do("click btnFreeClose", "click btnAddCoins");
        s = game.Show();
        // Reopening the coins panel keeps the button hidden while the countdown runs.
        Assert.DoesNotContain("[btnFreeCoins]", s);
        game.Quit();

        using var again = new Host(game.Prefs);
        again.Do("click btnAddCoins");
        s = again.Show();
        Assert.DoesNotContain("[btnFreeCoins]", s);
        // After the restart the countdown goes on from the saved time rather than starting again
        // or paying again.
        Assert.Matches("^00:5\\d:\\d\\d$", Host.Value(s, "txtFreeCoinsTimer"));
        again.Do("click btnVideoCoins 2");
        s = again.Show();
        // The second btnVideoCoins pays 500 more, 5500 to 6000, and afterwards no timer line is
        // printed.
        Assert.Equal("6000", Host.Value(s, "Menu/txtCoins"));
        Assert.Null(Host.Value(s, "txtFreeCoinsTimer"));
    }

    /// <summary>
    /// Shop bundles that bring a new profile's 5000 coins down to 800.
    /// </summary>
    static readonly string[] SpendTo800 = { "click btnShop", "click btnShopItem5", "click btnShopItem5", "click btnShopItem5", "click btnShopItem5", "click btnShopItem4", "click btnShopItem4", "click btnBack" };

    [Fact]
    public void UnderAThousandCoinsTheBoutPanelOffersTenThousandOnceAndCoinsUnlockTiersThreeAndFour()
    {
        using var game = new Host();
        game.Do(SpendTo800);
        game.Do("click btnBout");
        string s = game.Show();
        Assert.Equal("800", Host.Value(s, "Menu/txtCoins"));
        Assert.Contains("FreeCoin(Clone)/Text = 10000 coins for a video", s);
        game.Do("click btnGetFreeCoins10000");
        s = game.Show();
        // Watching the offer's video pays 10000: 800 becomes 10800.
        Assert.Equal("10800", Host.Value(s, "Menu/txtCoins"));
        Assert.DoesNotContain("FreeCoin(Clone)", s);
        game.Do("click btnBack", "click btnBout");
        s = game.Show();
        // The offer does not come back, even though a new panel is opened.
        Assert.DoesNotContain("FreeCoin(Clone)", s);
        Assert.Null(Host.Value(s, "btn3/TextDes"));
        // At 10800 tier 3 has lost its TextDes, so it is open, while tier 4 keeps it.
        Assert.NotNull(Host.Value(s, "btn4/TextDes"));
        game.Do("click btnBack");
        for (int i = 0; i < 20; i++)
            game.Do("click btnVideoCoins");
        game.Do("click btnBout");
        s = game.Show();
        // Twenty menu videos at 500 each add 10000: 10800 becomes 20800, enough to open tier 4.
        Assert.Equal("20800", Host.Value(s, "Menu/txtCoins"));
        Assert.Null(Host.Value(s, "btn4/TextDes"));

        // Closing the offer pays nothing, and it is not offered again.
        using var other = new Host();
        other.Do(SpendTo800);
        other.Do("click btnBout", "click btnCloseFreeCoin", "click btnBack", "click btnBout");
        s = other.Show();
        // Closing the offer leaves 800 and uses up the one offer just as taking it does.
        Assert.Equal("800", Host.Value(s, "Menu/txtCoins"));
        Assert.DoesNotContain("FreeCoin(Clone)", s);
    }

    [Fact]
    public void MenuVideoCoinsPayFiveHundredOnce()
    {
        using var game = new Host();
        game.Do("click btnVideoCoins");
        string s = game.Show();
        Assert.Equal("5500", Host.Value(s, "Menu/txtCoins"));
        // One click pays 500 and plays exactly one video.
        Assert.Equal(1, Host.Count(s, "ad: rewarded video watched"));
        game.Quit();
        using var again = new Host(game.Prefs);
        // The 5500 is still there after a restart because Quit saved it.
        Assert.Equal("5500", Host.Value(again.Show(), "Menu/txtCoins"));
    }

    [Fact]
    public void CarouselPagesWithTheButtonsAndADragAndHidesTheButtonsAtTheEnds()
    {
        using var game = new Host();
        string s = game.Show();
        Assert.Contains("[btnNext]", s);
        // The carousel starts on its first page, so it offers Next but not Last.
        Assert.DoesNotContain("[btnLast]", s);
        game.Do("click btnNext");
        s = game.Show();
        Assert.Contains("[btnNext]", s);
        Assert.Contains("[btnLast]", s);
        game.Do("click btnNext", "click btnNext", "click btnNext");
        s = game.Show();
        // Four Next clicks in all reach the last page, so the carousel has five pages and Next is
        // hidden there.
        Assert.DoesNotContain("[btnNext]", s);
        game.Do("down 200 400", "drag 300 400", "up 300 400");
        s = game.Show();
        // Dragging right, from x 200 to 300, goes back one page, so Next returns.
        Assert.Contains("[btnNext]", s);
        game.Do("click btnLast", "click btnLast", "click btnLast");
        // From the fourth page, three Last clicks reach the first, where Last is hidden.
        Assert.DoesNotContain("[btnLast]", game.Show());
        game.Do("down 300 400", "drag 200 400", "up 200 400");
        // Dragging left, from x 300 to 200, goes forward again, so Last returns.
        Assert.Contains("[btnLast]", game.Show());
    }

    [Fact]
    public void ABoutSearchesShowsTheOpponentStakesThePriceAndLoadsPlayZero()
    {
        using var game = new Host();
        game.Do("click btnBout", "click btn1");
        // Tier 1 is locked at 5000 coins, so clicking it starts no match.
        Assert.DoesNotContain("NetGame", game.Show());
        game.Do("click btn0", "wait 1");
        string s = game.Show();
        Assert.Equal("500", Host.Value(s, "txtPlayer0Coins"));
        // After one second the stake of 500 is shown while the search image plays.
        Assert.Contains("imgSearch <searching>", s);
        game.Do("wait 4");
        s = game.Show();
        // By five seconds the search is over and both players have names.
        Assert.DoesNotContain("imgSearch", s);
        Assert.NotEqual("", Host.Value(s, "txtPlayer0Name"));
        Assert.NotEqual("", Host.Value(s, "txtPlayer1Name"));
        game.Do("wait 5");
        // By ten seconds in all the match scene Play0 has loaded.
        Assert.Contains("scene: Play0", game.Show());
        game.Do("click btnBack", "click btnLeave", "click btnOpenInfo");
        s = game.Show();
        Assert.Equal("4500", Host.Value(s, "Info/txtCoins"));
        // Leaving the match kept the 500 stake, 5000 to 4500, and counted one classic match lost.
        Assert.Equal("Classic matches won : 0/1(00%)", Host.Value(s, "txtDes0"));
        // A price above the balance changes nothing.
        game.Do("click btnClose", "click btnSprint", "click btn4");
        // Sprint tier 4 costs more than 4500, so clicking it starts no match.
        Assert.DoesNotContain("NetGame", game.Show());
    }

    [Fact]
    public void AFreePlayByVideoEntersAMatchFreeAndTheNextPaidBoutTakesItsPrice()
    {
        using var game = new Host();
        game.Do("click btnBout", "click btnFreePlay", "wait 10");
        string s = game.Show();
        Assert.Contains("ad: rewarded video watched", s);
        Assert.Contains("scene: Play0", s);
        game.Do("click btnBack", "click btnLeave");
        // The match paid by video took no coins, so 5000 remains.
        Assert.Equal("5000", Host.Value(game.Show(), "Menu/txtCoins"));
        game.Do("click btnBout", "click btn0", "wait 10");
        Assert.Contains("scene: Play0", game.Show());
        game.Do("click btnBack", "click btnLeave");
        // The next paid bout takes its 500 price, leaving 4500.
        Assert.Equal("4500", Host.Value(game.Show(), "Menu/txtCoins"));
    }

    [Fact]
    public void ASprintEntersItsMatchAndBackLeavesTheSprintPanel()
    {
        using var game = new Host();
        game.Do("click btnSprint", "click btnBack");
        // Back from the sprint panel returns to the menu, where btnBout shows.
        Assert.Contains("[btnBout]", game.Show());
        game.Do("click btnSprint", "click btn0", "wait 10");
        string s = game.Show();
        Assert.Contains("scene: Play0", s);
        Assert.Contains("[btnWuFeng]", s);
        game.Do("click btnBack", "click btnLeave");
        // Sprint tier 0 takes 1000: 5000 becomes 4000.
        Assert.Equal("4000", Host.Value(game.Show(), "Menu/txtCoins"));
    }

    [Fact]
    public void SignShowsItsPanelAndTheOnlineCountsChange()
    {
        using var game = new Host();
        string s = game.Show();
        string online = Host.Value(s, "OnlineBout") + " " + Host.Value(s, "OnlineSprint");
        game.Do("click btnSign", "wait 9");
        s = game.Show();
        Assert.Equal("Sign in every day for a gift", Host.Value(s, "Sign(Clone)/Text"));
        // Nine seconds on, the online counts are the same as at the start.
        Assert.Equal(online, Host.Value(s, "OnlineBout") + " " + Host.Value(s, "OnlineSprint"));
        game.Do("wait 6");
        s = game.Show();
        // Fifteen seconds on, at least one online count has changed, so they refresh somewhere
        // between nine and fifteen seconds.
        Assert.NotEqual(online, Host.Value(s, "OnlineBout") + " " + Host.Value(s, "OnlineSprint"));
    }
}
