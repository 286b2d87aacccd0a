/*
 * Initializes the AppLovin SDK when the AdmobGDPRManager singleton has AppLovin enabled, preloads
 * an interstitial, and shows banners and interstitials on request, checking the same enabled and
 * RemoveAds flags first.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ApplovinAdsManager : MonoBehaviour {

    [Header("Paste your SDK key in AndroidManifest.xml file in the Android folder")]
    [ReadOnly]
    public string ApplovinSdkKey = "YOUR_APPLOVIN_SDK_KEY";

    /// <summary>
    /// Runs after every Awake, so AdmobGDPRManager.instance is already set as long as that manager
    /// is in the scene.
    /// </summary>
    IEnumerator Start () {
        
        if (AdmobGDPRManager.instance.applovin_status == ApplovinStatus.Enabled)
        {
            AppLovin.SetUnityAdListener(gameObject.name);
            AppLovin.SetSdkKey(ApplovinSdkKey);
            AppLovin.InitializeSdk();

            // A short pause after InitializeSdk before the first preload.
            yield return new WaitForSeconds(0.25f);
            CreateInterstitial();
        }
    }
	
    public void ShowBanner()
    {
        if (AdmobGDPRManager.instance.applovin_status == ApplovinStatus.Enabled && AdmobGDPRManager.RemoveAds == 0)
        {
            // The position comes from the AdMob script on the same GameObject; a position other
            // than Bottom or Top shows nothing.
            if (GetComponent<GoogleMobileAdsDemoScript>().bannerPos == BannerPosition.Bottom)
            {
                AppLovin.ShowAd(-10000, -50000);
            }
            else if(GetComponent<GoogleMobileAdsDemoScript>().bannerPos == BannerPosition.Top)
            {
                AppLovin.ShowAd(-10000, -40000);
            }
        }
    }

    public void HideBannerAds()
    {
        if (AdmobGDPRManager.instance.applovin_status == ApplovinStatus.Enabled && AdmobGDPRManager.RemoveAds == 1)
        {
                AppLovin.HideAd();
        }
    }

    void CreateInterstitial()
    {
        AppLovin.PreloadInterstitial();
    }

    public bool IsInterLoaded()
    {
        return AppLovin.HasPreloadedInterstitial();
    }

    public void ShowInterstitial ()
    {
        if(AdmobGDPRManager.instance.applovin_status == ApplovinStatus.Enabled && AdmobGDPRManager.RemoveAds == 0)
        {
            // When nothing is preloaded, this call shows nothing and only starts a preload; after
            // a show, the next preload is scheduled two seconds later.
            if (AppLovin.HasPreloadedInterstitial())
            {
                AppLovin.ShowInterstitial();
                Invoke("CreateInterstitial", 2.0f);
            }
            else
            {
                CreateInterstitial();
            }
        }
    }
}
