using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The game keeps its managers in static singletons; a test starts from an empty profile, or
/// "restarts" the game by dropping the singletons while keeping the saved prefs.
/// </summary>
static class Fresh
{
    public static void Profile()
    {
        UnityEngine.PlayerPrefs.DeleteAll();
        Restart();
    }

    public static void Restart()
    {
        Drop(typeof(Singleton<PlayerManager>));
        Drop(typeof(Singleton<MapManager>));
        Drop(typeof(Singleton<WeaponManager>));
    }

    static void Drop(Type t)
    {
        t.GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
    }
}
