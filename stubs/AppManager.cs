// Stand-in for the ad service (AppManager); the ad network is not rebuilt here. No ad is shown:
// each call prints one line, a rewarded video counts as watched to the end, and every callback runs.
using System;
using UnityEngine;

public static class AppManager
{
    /// <summary>
    /// A rewarded video: the reward callback runs as if the video was watched.
    /// </summary>
    public static void WatchVedio_Freecoins(Action onWatched)
    {
        Engine.Output.WriteLine("ad: rewarded video watched");
        onWatched();
    }

    /// <summary>
    /// An interstitial: the callback runs as if it was closed.
    /// </summary>
    public static void LoadGame(Action onClosed)
    {
        Engine.Output.WriteLine("ad: interstitial shown");
        onClosed();
    }
}
