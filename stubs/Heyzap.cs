// Stand-in for the Heyzap ads plug-in (HeyzapAds, HZVideoAd, HZInterstitialAd): no ad service is
// reached; a fetched video is available until it is shown, and what is shown is printed.
using System.Collections.Generic;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    public static void start(string publisherId, int options)
    {
        UnityEngine.Engine.Print("Heyzap: started for " + publisherId);
    }
}

public static class HZVideoAd
{
    static readonly HashSet<string> fetched = new HashSet<string>();

    public static void fetch(string tag)
    {
        fetched.Add(tag);
    }

    public static bool isAvailable(string tag)
    {
        return fetched.Contains(tag);
    }

    public static void show(string tag)
    {
        UnityEngine.Engine.Print("Heyzap: video " + tag + " shown");
        fetched.Remove(tag);
    }
}

public static class HZInterstitialAd
{
    public static void show(string tag)
    {
        UnityEngine.Engine.Print("Heyzap: interstitial " + tag + " shown");
    }
}
