// Stand-in for the ad service (no ads here): each call writes what it does to the log and keeps
// whether the banner shows.
using UnityEngine;

public static class MyAdsManager
{
    public static bool BannerShowing { get; private set; }

    public static void ShowBanner()
    {
        BannerShowing = true;
        Debug.Log("Ads: show banner");
    }

    public static void HideBanner()
    {
        BannerShowing = false;
        Debug.Log("Ads: hide banner");
    }

    public static void ShowInterStitial()
    {
        Debug.Log("Ads: show interstitial");
    }
}
