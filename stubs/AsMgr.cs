// Stand-in for the ad and analytics SDKs: every ad is logged, and a video or full-screen ad runs
// its callback as when watched to the end, unless watchedToEnd is turned off.
using System;
using UnityEngine;

public class AsMgr : MonoBehaviour
{
    public static AsMgr ins;
    // Whether a video or full-screen ad is watched to the end; when not, its callback never runs.
    public bool watchedToEnd { get; set; } = true;

    void Awake()
    {
        ins = this;
    }

    public void showVideoAd(string reason, Action onWatched)
    {
        Debug.Log("video ad: " + reason);
        if (watchedToEnd)
            onWatched();
    }

    public void showWindowAD(string reason, Action onWatched)
    {
        Debug.Log("full-screen ad: " + reason);
        if (watchedToEnd)
            onWatched();
    }

    public void showInterstitialAdWaitTime(string reason, float waitTime)
    {
        Debug.Log("interstitial ad in " + waitTime + "s: " + reason);
    }

    public void statisticalYMEvents(string eventName, string value)
    {
        Debug.Log("analytics: " + eventName + " " + value);
    }

    public void setTrackingEvent(CostType type)
    {
        Debug.Log("tracking: " + type);
    }
}
