/*
 * Tests the game's rule classes outside any scene: the event dispatcher, level maps, coins,
 * weapons and the time string. Fresh.Profile starts the singletons on a new profile. Fresh.Restart
 * rebuilds them from what was stored, so a value set before Restart and read after it checks that
 * the value persists.
 */
using Xunit;

public class DispatcherTests
{
    /// <summary>
    /// A bare subclass is enough to get a dispatcher with string keys and object payloads.
    /// </summary>
    class TestDispatcher : DispatcherBase<TestDispatcher, object, string> { }

    [Fact]
    public void HandlersRunInOrderWithThePayloadAndRemovalTakesOneRegistration()
    {
        var d = new TestDispatcher();
        var calls = new List<string>();
        DispatcherBase<TestDispatcher, object, string>.OnActionHandler a = p => calls.Add("a" + p);
        d.AddEventListener("k", a);
        d.AddEventListener("k", p => calls.Add("b" + p));
        // Adding a twice gives it two registrations, and each runs in the order it was added.
        d.AddEventListener("k", a);
        d.Dispatch("k", 1);
        Assert.Equal(new[] { "a1", "b1", "a1" }, calls);

        calls.Clear();
        // Only one registration of a is removed, leaving b and then the later a. Dispatch without
        // a payload yields "b" and "a", so the handlers received a value that concatenates as
        // empty.
        d.RemoveEventListener("k", a);
        d.Dispatch("k");
        Assert.Equal(new[] { "b", "a" }, calls);

        calls.Clear();
        // A key with no listeners is dispatched without calling anything and without failing.
        d.Dispatch("other", 2);
        Assert.Empty(calls);
    }
}

public class MapTests
{
    [Fact]
    public void BestScoreIsKeptPerIdAndPrizeIdGivesTheTierReached()
    {
        Fresh.Profile();
        // A map built with thresholds 4, 6 and 9 starts locked with no tier reached (-1).
        var map = new Map(7, 0, 7, GameMode.TiaoZhan, 3, new[] { 4, 6, 9 });
        Assert.True(map.Locked);
        Assert.Equal(-1, map.PrizeID);
        map.Score = 7;
        // A lower score does not replace the best, so 7 stays. 7 is past 6 but below 9, which
        // gives tier 1.
        map.Score = 5;
        Assert.Equal(7, map.Score);
        Assert.Equal(1, map.PrizeID);
        map.Score = 4;
        // A new Map with id 7 reads the kept best of 7, so the lower 4 changed nothing and the
        // score is stored per id.
        Assert.Equal(1, new Map(7, 0, 7, GameMode.TiaoZhan, 3, new[] { 4, 6, 9 }).PrizeID);
        map.Score = 9;
        Assert.Equal(2, map.PrizeID);
        // Id 8 has no stored score, so it has no tier.
        Assert.Equal(-1, new Map(8, 0, 8, GameMode.TiaoZhan, 3, new[] { 4, 6, 9 }).PrizeID);
    }

    [Fact]
    public void CurrentLevelIsTheLastUnlockedAndNextMapStopsAtTheEnd()
    {
        Fresh.Profile();
        var maps = Singleton<MapManager>.Instance;
        // A new profile unlocks only the first map, so it is the current map and level 1 is the
        // highest.
        Assert.Same(maps.mapList[0], maps.currentMap);
        Assert.Equal(1, maps.CurrentMaxLevel);
        // NextMap moves on even to a locked map and returns true while a next map exists.
        Assert.True(maps.NextMap());
        Assert.Same(maps.mapList[1], maps.currentMap);
        Assert.True(maps.currentMap.Locked);
        maps.mapList[4].Locked = false;

        Fresh.Restart();
        maps = Singleton<MapManager>.Instance;
        // After the restart, the current map is the last unlocked one: index 4, which is level 5.
        Assert.Same(maps.mapList[4], maps.currentMap);
        Assert.Equal(5, maps.CurrentMaxLevel);
        maps.currentMap = maps.mapList[59];
        Assert.True(maps.IsLastLevel());
        // Index 59 is the last level, so NextMap returns false and keeps the current map.
        Assert.False(maps.NextMap());
        Assert.Same(maps.mapList[59], maps.currentMap);
    }
}

public class PlayerManagerTests
{
    [Fact]
    public void GetCoinsRefusesAShortBalance()
    {
        Fresh.Profile();
        var player = Singleton<PlayerManager>.Instance;
        Assert.Equal(5000, player.Coins);
        // A request above the balance fails and leaves it unchanged; the exact balance succeeds
        // and leaves 0.
        Assert.False(player.GetCoins(5001));
        Assert.Equal(5000, player.Coins);
        Assert.True(player.GetCoins(5000));
        Assert.Equal(0, player.Coins);
    }

    [Fact]
    public void AddCoinsUnlocksBoutThreeAtTenThousandAndFourAtTwentyThousand()
    {
        Fresh.Profile();
        var player = Singleton<PlayerManager>.Instance;
        // Reaching 10000 unlocks bout three, while 9999 does not. The 10000 is then spent to bring
        // the balance back to 0, so 20000 is reached from zero for bout four.
        player.AddCoins(4999);
        Assert.True(player.DuiZhanLocked3);
        player.AddCoins(1);
        Assert.False(player.DuiZhanLocked3);
        Assert.True(player.DuiZhanLocked4);
        player.GetCoins(10000);
        player.AddCoins(19999);
        Assert.True(player.DuiZhanLocked4);
        player.AddCoins(1);
        Assert.False(player.DuiZhanLocked4);

        Fresh.Restart();
        Assert.False(Singleton<PlayerManager>.Instance.DuiZhanLocked3);
        // After the restart, bout three stays open and the 20000 coins are kept.
        Assert.Equal(20000, Singleton<PlayerManager>.Instance.Coins);
    }
}

public class WeaponTests
{
    [Fact]
    public void ANewProfileEquipsWeaponZeroAloneAndStatusFollowsLockAndEquip()
    {
        Fresh.Profile();
        var weapons = Singleton<WeaponManager>.Instance;
        // A new profile has 9 weapons; only the first is equipped and the rest are locked.
        Assert.Equal(9, weapons.weaponList.Count);
        Assert.Same(weapons.weaponList[0], weapons.CurrentWeapon);
        Assert.Equal(WeaponStatus.WeaponEquiped, weapons.weaponList[0].WeaponStatus);
        Assert.All(weapons.weaponList.Skip(1), w => Assert.Equal(WeaponStatus.WeaponLoced, w.WeaponStatus));
        Assert.Equal(1000, weapons.weaponList[1].Price);
        Assert.Equal(3, weapons.weaponList[1].Power);

        weapons.weaponList[1].Locked = false;
        Assert.Equal(WeaponStatus.WeaponUnlocked, weapons.weaponList[1].WeaponStatus);
        // The Equiped flags are set one by one, so weapon 0 is cleared before weapon 1 is set,
        // leaving a single equipped weapon.
        weapons.weaponList[0].Equiped = false;
        weapons.weaponList[1].Equiped = true;

        Fresh.Restart();
        weapons = Singleton<WeaponManager>.Instance;
        Assert.Same(weapons.weaponList[1], weapons.CurrentWeapon);
        Assert.Single(weapons.weaponList, w => w.WeaponStatus == WeaponStatus.WeaponEquiped);
    }
}

public class TimeStrTests
{
    [Fact]
    public void TimeStrTruncatesAndPadsHoursMinutesAndSeconds()
    {
        // Fractions are dropped: 3725.9 s is 1 h, 2 min and 5 s. Hours are not capped at two
        // digits, so 360000 s shows as 100.
        Assert.Equal("01:02:05", 3725.9f.TimeStr());
        Assert.Equal("00:59:59", 3599.TimeStr());
        Assert.Equal("100:00:00", 360000.TimeStr());
    }
}
