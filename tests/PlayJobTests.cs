/*
 * Plays the game through a Host the way a player would. Each test sends scripted input with Do:
 * clicks, touch down, drag and up at pixel points, and waits in seconds. It then reads the text
 * dump from Show and pulls single elements out of it with Host.Value, which gives null when the
 * element is absent. Level opens level one from the menu, and ThrowOff, AimedThrow and PlayMatch
 * build on it to throw and to play a whole match. Sets turns a result screen into per-set scores.
 * Each test disposes its Host through using.
 */
using Xunit;

/// <summary>
/// The play jobs, from the menu through the Play scenes, as a player runs them on the host.
/// </summary>
public class PlayJobTests
{
    /// <summary>
    /// A throw is a press at the joystick centre (240, 400) held for 1.2 s and released at the same
    /// point. The first test releases after 0.5 s instead and expects no axe to leave, so the
    /// length of the hold decides whether a throw happens.
    /// </summary>
    const string Throw = "down 240 400", Aimed = "wait 1.2", Release = "up 240 400";

    /// <summary>
    /// Builds a Host only when none is passed in and runs the before commands first, such as shop
    /// purchases. It then goes from the menu to the map and starts Level1, waiting 2.5 s before the
    /// caller's first input.
    /// </summary>
    static Host Level(Host game = null, params string[] before)
    {
        game = game ?? new Host();
        game.Do(before);
        game.Do("click btnMap", "click Level1", "click btnPlayGame", "wait 2.5");
        return game;
    }

    /// <summary>
    /// Holds with the joystick pushed full left, so the axe flies far off the target, and shows
    /// the screen when it has passed the target; the next throw can come 2.5 s later.
    /// </summary>
    static string ThrowOff(Host game)
    {
        game.Do("down 240 400", "drag 100 400", "wait 1.2", "up 100 400", "wait 4.5");
        return game.Show();
    }

    [Fact]
    public void ALevelThrowsOnAHeldPressScoresTheHitAndPaysThePrizeOnTheResult()
    {
        using var game = Level();
        string s = game.Show();
        // Level one needs 2 points and has three axes. AxeNum shows axes used over the total, so
        // it starts at 0/3.
        Assert.Equal("TargetScore: 2", Host.Value(s, "TargetScore"));
        Assert.Equal("0/3", Host.Value(s, "AxeNum"));
        string wind = Host.Value(s, "WindVane(Clone)/Text");
        // The wind is shown with one decimal from 0.1 to 1.0. The pattern rejects 0.0, so level
        // one starts with some wind.
        Assert.Matches("^(0\\.[1-9]|1\\.0)$", wind);
        // No item has been bought on a fresh Host, so pressing btnWuFeng leaves the wind text
        // unchanged. Compare PowerUpsInStockRemoveTheWindAndZoomAndAreSpentOnce, where the vane
        // goes.
        game.Do("click btnWuFeng");
        Assert.Equal(wind, Host.Value(game.Show(), "WindVane(Clone)/Text"));
        // Released after 0.5 s, the press plays no throw sound and AxeNum stays 0/3, so a short
        // hold costs no axe.
        game.Do(Throw, "wait 0.5", Release, "wait 2");
        s = game.Show();
        Assert.DoesNotContain("sound: Sound_Throw_Fuzi", s);
        Assert.Equal("0/3", Host.Value(s, "AxeNum"));
        Assert.Equal("MISS", Host.Value(ThrowOff(game), "txtOnceScore"));
        // After the 2.5 s gap the straight throw is the second axe, which is why AxeNum reads 2/3.
        game.Do("wait 2.5", Throw, Aimed, Release, "wait 1.2");
        s = game.Show();
        Assert.Contains("sound: Sound_Throw_Fuzi", s);
        Assert.Equal("2/3", Host.Value(s, "AxeNum"));
        // The points sound is named after the score; for example, 8 points plays Sound_Points_8.
        // The running total equals this hit because the miss scored nothing.
        int score = int.Parse(Host.Value(s, "txtOnceScore"));
        Assert.Contains("sound: Sound_Points_" + score, s);
        Assert.Equal(score + "/6", Host.Value(s, "txtCurrentScore"));
        Assert.True(score >= 6, "a straight throw after a miss starts from rest and hits the centre rings in a light wind");
        game.Do("wait 4");
        s = game.Show();
        // With at least 6 points the result gives Stars3 and a 500 prize. Scores of 3 and 5 give
        // Stars1/100 and Stars2/200 in TheResultGivesTheStarsAndPrizeOfTheTierReached.
        Assert.Equal("Your Score " + score, Host.Value(s, "txtScore"));
        Assert.Contains("imgGetScore <Stars3>", s);
        Assert.Equal("500", Host.Value(s, "Single/txtCoins"));
        game.Do("click btnMenu");
        // A new profile holds 5000 coins, so the 500 prize makes 5500.
        Assert.Equal("5500", Host.Value(game.Show(), "Map/txtCoins"));
    }

    [Fact]
    public void AWinUnlocksTheNextLevelAndALossUnlocksNothingAndRetriesTheSameLevel()
    {
        using var game = Level();
        // One straight hit meets level one's target of 2. btnNext returns to the Menu scene with
        // Level 2 selected rather than starting it.
        game.Do(Throw, Aimed, Release, "wait 5", "click btnNext");
        string s = game.Show();
        Assert.Contains("scene: Menu", s);
        Assert.Equal("Level 2", Host.Value(s, "txtCurrentLevel"));
        Assert.Equal("2", Host.Value(s, "Level2/txtLevel"));
        game.Do("click btnPlayGame", "wait 2.5");
        // Three misses use all three axes, so level two ends on 0, below its target.
        for (int i = 0; i < 3; i++)
        {
            Assert.Equal("MISS", Host.Value(ThrowOff(game), "txtOnceScore"));
            game.Do("wait 2.5");
        }
        s = game.Show();
        Assert.Equal("Your Score 0", Host.Value(s, "txtScore"));
        Assert.Equal("0", Host.Value(s, "Single/txtCoins"));
        // Buttons appear in the dump as their name in brackets. A loss offers Retry but not Next.
        Assert.Contains("[btnRetry]", s);
        Assert.DoesNotContain("[btnNext]", s);
        game.Do("click btnRetry");
        s = game.Show();
        Assert.Contains("scene: Play0", s);
        Assert.Equal("TargetScore: 2", Host.Value(s, "TargetScore"));
        game.Do("click btnBack", "click btnLeave", "click btnMap");
        s = game.Show();
        // Level3 still shows the locked image. Coins stay at 5500 from the level one win because
        // the loss paid 0.
        Assert.Contains("Level3/imgMap <mapLockedBg>", s);
        Assert.Equal("5500", Host.Value(s, "Map/txtCoins"));
    }

    /// <summary>
    /// With no wind, an aim a few pixels of joystick to the right lands in an outer ring.
    /// </summary>
    static Host AimedThrow(int right)
    {
        // btnShopItem3 stocks the btnWuFeng item for 200 coins, leaving 4800; that is the base
        // TheResultGivesTheStarsAndPrizeOfTheTierReached adds its prize to. Pressing btnWuFeng
        // then removes the wind.
        Host game = Level(null, "click btnShop", "click btnShopItem3", "click btnBack");
        // The joystick is dragged right of its 240 centre and released there; for example, right 2
        // drags to 242 and releases at 242.
        game.Do("click btnWuFeng", Throw, "drag " + (240 + right) + " 400", Aimed, "up " + (240 + right) + " 400", "wait 1.2");
        return game;
    }

    /// <summary>
    /// Moving the aim further right lands further out: 0 px scores 8, 2 px scores 5 and 4 px scores
    /// 3.
    /// </summary>
    [Theory]
    [InlineData(0, 8)]
    [InlineData(2, 5)]
    [InlineData(4, 3)]
    public void AHitScoresTheRingItLandsIn(int right, int score)
    {
        using var game = AimedThrow(right);
        string s = game.Show();
        Assert.Contains("sound: Sound_Points_" + score, s);
        Assert.Equal(score.ToString(), Host.Value(s, "txtOnceScore"));
        Assert.Equal(score + "/6", Host.Value(s, "txtCurrentScore"));
    }

    /// <summary>
    /// The scores 3 and 5 both reach the target of 2, so each result offers btnNext.
    /// </summary>
    [Theory]
    [InlineData(4, "Stars1", 100)]
    [InlineData(2, "Stars2", 200)]
    public void TheResultGivesTheStarsAndPrizeOfTheTierReached(int right, string stars, int prize)
    {
        using var game = AimedThrow(right);
        game.Do("wait 2.5");
        // Two misses after the aimed hit use the other two axes. The extra 1.5 s afterwards lets
        // the result screen show.
        for (int i = 0; i < 2; i++)
        {
            ThrowOff(game);
            game.Do("wait 2.5");
        }
        game.Do("wait 1.5");
        string s = game.Show();
        Assert.Contains("imgGetScore <" + stars + ">", s);
        Assert.Equal(prize.ToString(), Host.Value(s, "Single/txtCoins"));
        Assert.Contains("[btnNext]", s);
        game.Do("click btnMenu");
        Assert.Equal((4800 + prize).ToString(), Host.Value(game.Show(), "Map/txtCoins"));
    }

    [Fact]
    public void PowerUpsInStockRemoveTheWindAndZoomAndAreSpentOnce()
    {
        // Buying shop items 0 and 3 stocks one of each power-up, shown as X1.
        using var game = Level(null, "click btnShop", "click btnShopItem0", "click btnShopItem3", "click btnBack");
        string s = game.Show();
        Assert.Equal("X1", Host.Value(s, "txtWuFengNum"));
        Assert.Equal("X1", Host.Value(s, "txtFangDaNum"));
        game.Do("click btnWuFeng", "click btnFangDa");
        s = game.Show();
        Assert.Equal("X0", Host.Value(s, "txtWuFengNum"));
        Assert.Equal("X0", Host.Value(s, "txtFangDaNum"));
        Assert.DoesNotContain("WindVane(Clone)", s);
        // At X0 the presses spend nothing. With the wind removed, the straight throw scores 8, the
        // same as the 0 px case in AHitScoresTheRingItLandsIn.
        game.Do("click btnWuFeng", "click btnFangDa", Throw, Aimed, Release, "wait 1.2");
        s = game.Show();
        Assert.Equal("X0", Host.Value(s, "txtWuFengNum"));
        Assert.Equal("8", Host.Value(s, "txtOnceScore"));
        // Six seconds later the vane is still gone, so removing the wind lasts past the throw it
        // was used for.
        game.Do("wait 6");
        Assert.DoesNotContain("WindVane(Clone)", game.Show());
    }

    [Fact]
    public void BackAsksCancelStaysAndLeaveReturnsToTheMenu()
    {
        using var game = Level();
        game.Do("click btnBack");
        Assert.Equal("Leave the game?", Host.Value(game.Show(), "LeaveGame/Text"));
        game.Do("click btnCancel");
        // Cancel closes the dialog, so its text element leaves the dump and Value gives null.
        Assert.Null(Host.Value(game.Show(), "LeaveGame/Text"));
        game.Do("click btnBack", "click btnLeave");
        string s = game.Show();
        Assert.Contains("scene: Menu", s);
        Assert.Contains("[btnBout]", s);
    }

    /// <summary>
    /// Plays a match to its result screen: on each of the player's turns, shown by the box with
    /// "You", it throws straight once the box closes, or lets the turn run out when idle. Tells
    /// whether the player is on the left (blue) side.
    /// </summary>
    static string PlayMatch(Host game, bool idle, out bool youLeft)
    {
        string s = game.Show();
        youLeft = Host.Value(s, "txtPlayer0Name") == "You";
        // Polls every 0.5 s until the first set score of the result screen appears. The 600 rounds
        // (300 s of waits) cap the loop so a match that never ends cannot hang the test.
        for (int i = 0; i < 600 && Host.Value(s, "txt0Bifen") == null; i++)
        {
            if (!idle && Host.Value(s, "box/playerName") == "You")
                game.Do("wait 2.1", Throw, Aimed, Release);
            game.Do("wait 0.5");
            s = game.Show();
        }
        return s;
    }

    /// <summary>
    /// The player's and the opponent's score in each set shown on the result screen.
    /// </summary>
    static List<(int you, int ai)> Sets(string result, bool youLeft)
    {
        var sets = new List<(int, int)>();
        foreach (string name in new[] { "txt0Bifen", "txt1Bifen", "txt2Bifen" })
        {
            // Each set score is three space-separated tokens with the left score at index 0 and
            // the right at index 2. The pair is swapped when the player is on the right. A set
            // that was not played has no element, so ?. yields null and the set is skipped.
            string[] set = Host.Value(result, name)?.Split(' ');
            if (set != null)
                sets.Add(youLeft ? (int.Parse(set[0]), int.Parse(set[2])) : (int.Parse(set[2]), int.Parse(set[0])));
        }
        return sets;
    }

    [Fact]
    public void ABoutPlaysSetsToAWinPaysTwiceTheStakeAndUnlocksTierOne()
    {
        // Seed 7 gives a match the player wins by throwing straight on every turn.
        using var game = new Host(null, 7);
        // btn0 picks the first stake tier. The 10 s wait covers the match start before PlayMatch
        // begins polling.
        game.Do("click btnBout", "click btn0", "wait 10");
        string s = PlayMatch(game, false, out bool youLeft);
        Assert.Contains("imgBiaoti <win>", s);
        Assert.All(Sets(s, youLeft), set => Assert.True(set.you > set.ai));
        Assert.Equal("2", Host.Value(s, youLeft ? "txtPlay0JiangBeiNum" : "txtPlay1JiangBeiNum"));
        game.Do("wait 6");
        s = game.Show();
        Assert.Contains("[btnAgain]", s);
        game.Do("click btnAgain");
        s = game.Show();
        Assert.Contains("scene: Menu", s);
        // From 5000, a 500 stake paid back twice gives 5500. The loss cases below end at 4500.
        Assert.Equal("5500", Host.Value(s, "Menu/txtCoins"));
        Assert.Contains("[btn0]", s);
        // btn1 loses its TextDes label once the win unlocks tier one. After the sprint loss below,
        // the label is still there.
        Assert.Null(Host.Value(s, "btn1/TextDes"));
    }

    [Fact]
    public void ASprintPlaysToItsResultAndAnIdlePlayerScoresNothing()
    {
        using var game = new Host();
        game.Do("click btnSprint", "click btn0", "wait 10");
        string s = PlayMatch(game, true, out bool youLeft);
        Assert.Contains("imgBiaoti <lose>", s);
        // An idle player never throws, so they score 0 in both sets.
        Assert.Equal(new[] { 0, 0 }, Sets(s, youLeft).Select(set => set.you));
        game.Do("wait 6", "click btnAgain");
        s = game.Show();
        // Losing the sprint's btn0 stake takes 1000 coins from 5000.
        Assert.Equal("4000", Host.Value(s, "Menu/txtCoins"));
        Assert.NotNull(Host.Value(s, "btn1/TextDes"));
    }

    /// <summary>
    /// A set won counts one for its winner and a tied set one for each; after two sets a lead of
    /// two ends the match, else a third set decides, and equal counts are a draw that pays the
    /// stake back. The seeds give a draw over three sets, a loss after two tied sets, and a loss
    /// in two straight sets.
    /// </summary>
    [Theory]
    [InlineData(1, 3, "dogfall")]
    [InlineData(2, 3, "lose")]
    [InlineData(4, 2, "lose")]
    public void SetsAndTheMatchFollowTheRulesAndThePayoutFollowsTheResult(int seed, int setCount, string result)
    {
        using var game = new Host(null, seed);
        game.Do("click btnBout", "click btn0", "wait 10");
        string s = PlayMatch(game, false, out bool youLeft);
        var sets = Sets(s, youLeft);
        Assert.Equal(setCount, sets.Count);
        // A tied set counts for both sides, so >= is used in each direction. For example, sets
        // (4,4), (5,3) and (2,6) give 2 each, which is a draw.
        int you = sets.Count(set => set.you >= set.ai), ai = sets.Count(set => set.ai >= set.you);
        if (setCount == 3)
            Assert.True(Math.Abs(sets.Take(2).Count(set => set.you >= set.ai) - sets.Take(2).Count(set => set.ai >= set.you)) < 2);
        Assert.Equal(result, you > ai ? "win" : you < ai ? "lose" : "dogfall");
        Assert.Contains("imgBiaoti <" + result + ">", s);
        Assert.Equal(you.ToString(), Host.Value(s, youLeft ? "txtPlay0JiangBeiNum" : "txtPlay1JiangBeiNum"));
        game.Do("wait 6", "click btnAgain");
        // A draw returns the 500 stake, leaving 5000. A loss keeps it, leaving 4500.
        Assert.Equal(result == "dogfall" ? "5000" : "4500", Host.Value(game.Show(), "Menu/txtCoins"));
    }

    [Fact]
    public void FreeCoinsOnTheResultAndPayoutScreensAndAnInterstitialEverySecondResult()
    {
        using var game = Level();
        game.Do(Throw, Aimed, Release, "wait 5", "click btnGetFree");
        string s = game.Show();
        // The first result screen shows no interstitial.
        Assert.DoesNotContain("ad: interstitial", s);
        game.Do("click btnNext", "click btnPlayGame", "wait 2.5", Throw, Aimed, Release, "wait 5");
        s = game.Show();
        // The second result screen shows exactly one interstitial.
        Assert.Equal(1, Host.Count(s, "ad: interstitial shown"));
        game.Do("click btnMenu", "click btnBack", "click btnBout", "click btn0", "wait 10");
        PlayMatch(game, true, out _);
        // The result screen and the payout screen each take a btnGetFree click; the second one
        // carries an extra token, 2. The coin total after the match is checked through the Menu.
        game.Do("wait 6", "click btnGetFree 2", "click btnAgain");
        Assert.Equal("6500", Host.Value(game.Show(), "Menu/txtCoins"));
    }
}
