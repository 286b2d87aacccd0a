/*
 * Ties a GDPR consent screen, OneSignal push setup and ad requests together on one persistent
 * object. AdMob calls go to the GoogleMobileAdsDemoScript on the same GameObject, and optional
 * AppLovin calls go to an ApplovinAdsManager. Start hides the consent form, schedules the first
 * banner and interstitial loads, and then either goes to MainMenu when consent was stored earlier
 * or shows the form, whose buttons store the choice and load MainMenu. Each request and show
 * method first checks that adsStatus is Show and the RemoveAds flag in PlayerPrefs is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds;

[RequireComponent(typeof(GoogleMobileAdsDemoScript))]
public class AdmobGDPRManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so any component's Start, such as ApplovinAdsManager's, can already read it.
    /// </summary>
    public static AdmobGDPRManager instance;

    [ReadOnly]
    public GoogleMobileAdsDemoScript admob_ads_Instance;

    [ReadOnly]
    public ApplovinAdsManager applovin_Instance;

    [ReadOnly]
    public string privacyLink = "http://studio.example/policies/";


    public GameObject consentform;

    public AdsStatus adsStatus;

    public ApplovinStatus applovin_status;

    public string OneSignalId;

    /// <summary>
    /// How many AdMob interstitials are shown before one goes to AppLovin; see ShowInterstitial.
    /// </summary>
    [Range(2, 5)]
    public int Switch_ads = 2;

    private int switch_counter = 0;

    static OneSignal.NotificationOpened ct;

    public static int RemoveAds
    {
        get { return PlayerPrefs.GetInt("RemoveAds", 0); }
        // HideBanner acts only when the new value is 1, and the instance must exist before this
        // setter runs.
        set { PlayerPrefs.SetInt("RemoveAds", value); instance.HideBanner(); PlayerPrefs.Save(); }
    }

    #region User Consent
    /// <summary>
    /// 1 once either consent button was tapped; PlayerPrefs returns 0 while the key is unset.
    /// </summary>
    public static int UserConsentSet
    {
        get { return PlayerPrefs.GetInt("UserConsentSet", 0); }
        set { PlayerPrefs.SetInt("UserConsentSet", value); PlayerPrefs.Save(); }
    }

    public static int UserConsentChoice
    {
        get { return PlayerPrefs.GetInt("UserConsentChoice", 0); }
        set { PlayerPrefs.SetInt("UserConsentChoice", value); PlayerPrefs.Save(); }
    }
    #endregion

    void Awake()
    {
        admob_ads_Instance = GetComponent<GoogleMobileAdsDemoScript>();
        instance = this;
        // Left null when AppLovin is disabled, which is safe for ShowInterstitial only because the
        // switch counter grows just when AppLovin is enabled.
        if (applovin_status == ApplovinStatus.Enabled)
            applovin_Instance = GetComponent<ApplovinAdsManager>();
    }

    System.Collections.IEnumerator Start()
    {
        // Kept alive across the MainMenu load so later scenes reach ads through instance.
        DontDestroyOnLoad(gameObject);
        consentform.SetActive(false);
        RequestAdsAtStart();
        InitializeOneSignal();

        // A stored value other than 0 or 1 leaves the form hidden and loads no scene.
        if (UserConsentSet == 1)
        {
            yield return new WaitForSeconds(1);
            ShowBanner();
            SceneManager.LoadScene("MainMenu");
        }
        else if(UserConsentSet == 0)
        {
            consentform.SetActive(true);
        }
    }

    public void InitializeOneSignal()
    {
        OneSignal.StartInit(OneSignalId)
            .HandleNotificationOpened(HandleNotificationOpened)
            .EndInit();
        OneSignal.inFocusDisplayType = OneSignal.OSInFocusDisplayOption.Notification;
    }

    static void HandleNotificationOpened(OSNotificationOpenedResult result)
    {

    }

    void RequestAdsAtStart()
    {
        if (adsStatus == AdsStatus.Show && RemoveAds == 0)
        {
            // Invoke finds methods by name, so renaming CreateBanner or CreateInterstitial
            // silently stops these delayed calls.
            Invoke("CreateBanner", 0.5f);
            Invoke("CreateInterstitial", 2);
        }
    }

    public void GoToPrivacyLink()
    {
        Application.OpenURL(privacyLink);
    }

    public void OnYes()
    {
        UserConsentSet = 1;
        UserConsentChoice = 0;
        ShowBanner();
        SceneManager.LoadScene("MainMenu");
    }

    public void OnNO()
    {
        UserConsentSet = 1;
        UserConsentChoice = 1;
        ShowBanner();
        SceneManager.LoadScene("MainMenu");
    }

    #region Banner

    void CreateBanner()
    {
        Debug.Log("Create Banner Request Send");
        // Checked again because RemoveAds may change during the half-second delay.
        if (adsStatus == AdsStatus.Show && RemoveAds == 0)
        {
            admob_ads_Instance.RequestBanner();
        }
    }

    public void ShowBanner()
    {
        Debug.Log("Show Banner Request Send");
        if (adsStatus == AdsStatus.Show && RemoveAds == 0)
        {
            admob_ads_Instance.ShowBanner();
        }
    }
    #endregion

    #region Interstitial
    public void CreateInterstitial()
    {
        if (adsStatus == AdsStatus.Show && RemoveAds == 0)
        {
            admob_ads_Instance.RequestInterstitial();
            Debug.Log("Create Interstitial Request Send");
        }
    }

    public void ShowInterstitial()
    {
        if (adsStatus == AdsStatus.Show && RemoveAds == 0)
        {
            Debug.Log("Show Interstitial Request Send");
            if (applovin_status == ApplovinStatus.Enabled)
            {
                switch_counter = switch_counter + 1;
            }

            // With Switch_ads 2 and AppLovin enabled, calls one and two raise the counter to 1 and
            // 2 and show AdMob, and call three raises it to 3, resets it to 0 and shows AppLovin.
            // With AppLovin disabled the counter stays 0, so AdMob always shows.
            if (switch_counter <= Switch_ads)
            {
                admob_ads_Instance.ShowInterstitial();
                Invoke("CreateInterstitial", 2);
            }
            else if(switch_counter > Switch_ads)
            {
                switch_counter = 0;
                applovin_Instance.ShowInterstitial();
            }
        }
    }
    #endregion

    #region Interstitial Video
    public void CreateVideoAds()
    {
        if(adsStatus == AdsStatus.Show && RemoveAds == 0)
        {
            admob_ads_Instance.RequestRewardBasedVideo();
            Debug.Log("Create Vidoe Ads Request Send");
        }
    }

    public void ShowVideoAds()
    {
        if (adsStatus == AdsStatus.Show && RemoveAds == 0)
        {
            Debug.Log("Show Vidoe Ads Request Send");
            admob_ads_Instance.ShowRewardBasedVideo();
            Invoke("CreateVideoAds", 3);
        }
    }

    public bool IsVideoAdsLoaded()
    {
        if(adsStatus == AdsStatus.Show && RemoveAds == 0)
        {
            return admob_ads_Instance.VideoLoaded();
        }
        else
        {
            return false;
        }
    }
    #endregion

    public void HideBanner()
    {
        // Unlike the other methods, this acts only when RemoveAds is 1, which is the value the
        // RemoveAds setter uses before calling it.
        if(adsStatus == AdsStatus.Show && RemoveAds == 1)
        {
            Debug.Log("Banner Ads Hidden");
            admob_ads_Instance.bannerView.Hide();
        }
    }
}

public enum AdsStatus { Show, Hide }

public enum ApplovinStatus { Enabled, Disabled }
