/*
 * Loads and shows AdMob banner, interstitial and rewarded video ads, each through a Request method
 * that loads and a Show method that displays. CreateAdRequest builds every request and reads the
 * consent choice kept on AdmobGDPRManager. The Show methods do nothing when no ad is ready: the
 * banner and interstitial fields stay null until requested, and the interstitial and video are
 * also checked for being loaded.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
    public string bannerId = "YOUR_ADMOB_BANNER_ID";
    public string interstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";
    public string videoId = "YOUR_ADMOB_VIDEO_ID";

    public BannerPosition bannerPos = BannerPosition.Bottom;

    public BannerView bannerView;

    private InterstitialAd interstitial;

    // A user who answered No on the consent form gets non-personalised ads.
    AdRequest CreateAdRequest()
    {
        AdRequest.Builder builder = new AdRequest.Builder();
        if (AdmobGDPRManager.UserConsentChoice == 1)
        {
            builder.AddExtra("npa", "1");
        }
        return builder.Build();
    }

    public void RequestBanner()
    {
        bannerView = new BannerView(bannerId, AdSize.SmartBanner, (AdPosition)bannerPos);
        bannerView.LoadAd(CreateAdRequest());
    }

    public void ShowBanner()
    {
        if (bannerView != null)
        {
            bannerView.Show();
        }
    }

    public void RequestInterstitial()
    {
        // Each request makes a fresh interstitial in place of the last, so after one is shown
        // another must be requested.
        interstitial = new InterstitialAd(interstitialId);
        interstitial.LoadAd(CreateAdRequest());
    }

    public void ShowInterstitial()
    {
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }

    public void RequestRewardBasedVideo()
    {
        // The video ad is one shared instance, so the unit id and request of the latest load
        // apply.
        RewardBasedVideoAd.Instance.LoadAd(CreateAdRequest(), videoId);
    }

    public void ShowRewardBasedVideo()
    {
        if (VideoLoaded())
        {
            RewardBasedVideoAd.Instance.Show();
        }
    }

    public bool VideoLoaded()
    {
        return RewardBasedVideoAd.Instance.IsLoaded();
    }
}

// In AdPosition's order, so a value casts to it.
public enum BannerPosition { Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center }
