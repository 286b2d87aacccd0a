// Stand-in for the Google Mobile Ads SDK (an ad service): a load always fills, a show uses it up.
using UnityEngine;

namespace GoogleMobileAds.Api;

public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }

public class AdSize
{
    public static readonly AdSize SmartBanner = new AdSize();
}

public class AdRequest
{
    internal string extras = "";

    public class Builder
    {
        AdRequest request = new AdRequest();

        public Builder AddExtra(string key, string value) { request.extras += key + "=" + value + " "; return this; }

        public AdRequest Build() { return request; }
    }
}

public class InterstitialAd
{
    protected string adUnitId;
    bool loaded;

    public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

    public void LoadAd(AdRequest request)
    {
        // Loading succeeds at once here; in the real SDK it runs over the network, so IsLoaded
        // stays false until an ad arrives and may never become true.
        loaded = true;
        Debug.Log("AdMob " + adUnitId + " loaded, extras: " + request.extras);
    }

    public bool IsLoaded() { return loaded; }

    public void Show()
    {
        loaded = false;
        Debug.Log("AdMob " + adUnitId + " shown");
    }
}

public class RewardBasedVideoAd : InterstitialAd
{
    public static readonly RewardBasedVideoAd Instance = new RewardBasedVideoAd();

    RewardBasedVideoAd() : base(null) { }

    public void LoadAd(AdRequest request, string adUnitId)
    {
        this.adUnitId = adUnitId;
        LoadAd(request);
    }
}

public class BannerView : InterstitialAd
{
    public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base(adUnitId + " at " + position) { }

    public new void Show() { Debug.Log("AdMob " + adUnitId + " shown"); }

    public void Hide() { Debug.Log("AdMob " + adUnitId + " hidden"); }
}
