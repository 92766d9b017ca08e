// Stand-in for the ad network: it is ready at once, shows a blank interstitial (it reports "show" at
// once and "hide" in the next frame) and prints what it shows, its test suite included.
using System;
using UnityEngine;

public static class AdNetwork
{
    static Action<string, string> displayListener = delegate { };

    public static int TestSuitesShown { get; private set; }

    public static void Start(Action onReady)
    {
        Console.WriteLine("[ads] ready");
        onReady();
    }

    /// <summary>The listener hears each ad's state ("show", "hide") with its tag.</summary>
    public static void SetDisplayListener(Action<string, string> listener) => displayListener = listener;

    public static bool ShowInterstitial(string tag)
    {
        Console.WriteLine($"[ads] blank interstitial for {tag}");
        displayListener("show", tag);
        Engine.Post(() => displayListener("hide", tag));
        return true;
    }

    public static void ShowTestSuite()
    {
        TestSuitesShown++;
        Console.WriteLine("[ads] test suite: 1 network, blank interstitials ready");
    }
}
