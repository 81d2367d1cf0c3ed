// Stand-in for the ad service that Ads.cs calls. There is no ad network here: once initialized it
// reports an ad ready, "shows" one by printing a line and calls back at once, a rewarded one as
// completed.
using System;
using UnityEngine;

public class Advertisements
{
    public static readonly Advertisements Instance = new Advertisements();

    public bool debug;
    bool initialized;

    public void Initialize()
    {
        initialized = true;
    }

    public bool IsInterstitialAvailable()
    {
        return initialized;
    }

    public void ShowInterstitial(Action interstitialClosed)
    {
        Debug.Log("Ad: interstitial shown");
        interstitialClosed();
    }

    public bool IsRewardVideoAvailable()
    {
        return initialized;
    }

    public void ShowRewardedVideo(Action<bool> completeMethod)
    {
        Debug.Log("Ad: rewarded video shown");
        completeMethod(true);
    }
}
