/*
 * Drives the whole game the way the console start does. Each test resets the engine, picks a
 * screen size, optionally wipes saved prefs and feeds in command lines. It then checks scene
 * names, fields and counts of text in the captured console output, where the ad, link and push
 * services print each load, show and open. Engine state is static, so Start must come first in
 * every test. A second Start with newInstall false sees the prefs the first run kept.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// One class, as the engine's state is static.
public class GameTests
{
    /// <summary>
    /// Replaced on every Start, so Count sees only output since the latest Start.
    /// </summary>
    StringWriter log;

    // Starts the game, then feeds it the start's input lines, split at ';'.
    void Start(string lines = "", int width = 1080, int height = 1920, bool newInstall = true)
    {
        // Clearing prefs makes the consent scene ask again and resets hints to PrefManager's
        // default of 3.
        if (newInstall)
            PlayerPrefs.DeleteAll();
        Engine.Reset();
        Console.SetOut(log = new StringWriter());
        Program.Start(width, height);
        Do(lines);
    }

    static void Do(string lines)
    {
        foreach (var line in lines.Split(';'))
            Program.Do(line);
    }

    /// <summary>
    /// Splitting on the text gives one more piece than there are matches: "a x b x" split on "x"
    /// gives three pieces, so the count is 2.
    /// </summary>
    int Count(string text) { return log.ToString().Split(text).Length - 1; }

    static string Scene { get { return SceneManager.GetActiveScene().name; } }

    static string Hints { get { return GameObject.Find("HintText").GetComponent<Text>().text; } }

    static AdmobGDPRManager Ads { get { return AdmobGDPRManager.instance; } }

    const string ToLevel1 = "Managers OnYes; Buttons Play; Buttons NextLevel";

    [Fact]
    public void ButtonsNavigate()
    {
        Start("Managers OnYes; Buttons Play");
        Assert.Equal("LevelMenu", Scene);
        // Three NextLevel presses from the level menu end on Level2, the last scene registered.
        Do("Buttons NextLevel; Buttons NextLevel; Buttons NextLevel");
        var buttons = GameObject.Find("Buttons");
        Assert.Equal("Level2", Scene);
        // Reload builds a fresh Buttons object, and by the time Home has been pressed after two
        // seconds, one AdMob interstitial has been shown.
        Do("Buttons Reload; wait 2; Buttons Home");
        Assert.NotSame(buttons, GameObject.Find("Buttons"));
        Assert.Equal(("MainMenu", 1), (Scene, Count("INTERSTITIAL_ID shown")));
    }

    [Fact]
    public void LinksOpen()
    {
        Start("Managers GoToPrivacyLink; Managers OnYes; Buttons RateUs; Buttons Share");
        Assert.Equal(1, Count("OpenURL http://studio.example/policies/"));
        Assert.Equal(1, Count("OpenURL market://details?id=com.studio.fillglass"));
        Assert.Equal(1, Count("https://play.google.com/store/apps/details?id=com.studio.fillglass"));
    }

    /// <summary>
    /// Each row gives a screen size, then the camera size and background scale expected; a square
    /// 1000 by 1000 screen keeps size 5 and unit scale.
    /// </summary>
    [Theory]
    [InlineData(1080, 1920, 5.3f, 1.15f, 1.1f)]
    [InlineData(1080, 2160, 6f, 1.1f, 1.22f)]
    [InlineData(1000, 1000, 5f, 1f, 1f)]
    public void CameraFitsTheScreen(int width, int height, float size, float x, float y)
    {
        Start("Managers OnYes", width, height);
        Assert.Equal(size, GameObject.Find("Camera").GetComponent<Camera>().orthographicSize);
        Assert.Equal(new Vector3(x, y, 1), GameObject.Find("Background").transform.localScale);
    }

    [Fact]
    public void CloseHidesItsPanel_OnlyWaterInTheGlassFalls()
    {
        Start(ToLevel1 + "; Close Close");
        Assert.Null(GameObject.Find("Panel"));
        var water = GameObject.Find("Water");
        // Untagged water keeps gravity 0 on contact with the glass; after being retagged
        // InGlassWater, the same contact sets it to 1.
        water.tag = "Untagged";
        Do("Glass OnTriggerEnter2D Water");
        Assert.Equal(0, water.GetComponent<Rigidbody2D>().gravityScale);
        water.tag = "InGlassWater";
        Do("Glass OnTriggerEnter2D Water");
        Assert.Equal(1, water.GetComponent<Rigidbody2D>().gravityScale);
    }

    [Fact]
    public void ConsentIsAskedOnce()
    {
        Start();
        Assert.NotNull(GameObject.Find("ConsentForm"));
        Do("Managers OnNO; Buttons Home");
        Assert.Equal((1, 1, "MainMenu"), (AdmobGDPRManager.UserConsentSet, AdmobGDPRManager.UserConsentChoice, Scene));
        // With prefs kept, the restart never shows the form, stays on Consent for half a second,
        // and by one second has reached MainMenu with the bottom banner shown once.
        Start("wait 0.5", newInstall: false);
        Assert.Equal((null, "Consent"), (GameObject.Find("ConsentForm"), Scene));
        Do("wait 0.5");
        Assert.Equal(("MainMenu", 1), (Scene, Count("BANNER_ID at Bottom shown")));
    }

    [Fact]
    public void AdsAreRequestedAtStartUnlessRemoved_ANoGetsNonPersonalisedAds()
    {
        Start("Managers OnNO; wait 0.25");
        Assert.Equal(0, Count("loaded"));
        Do("wait 0.25");
        Assert.Equal(1, Count("BANNER_ID at Bottom loaded, extras: npa=1"));
        // By two seconds, with videos requested, three ads have loaded, each with npa=1 after the
        // No; after a Yes, three load without it.
        Do("wait 1.5; Managers CreateVideoAds");
        Assert.Equal((3, 3), (Count("loaded"), Count("npa=1")));
        Start("Managers OnYes; Managers CreateVideoAds; wait 2");
        Assert.Equal((3, 0), (Count("loaded"), Count("npa=1")));
        // SetInt without Save still reaches the next Start, because PlayerPrefs keeps a static
        // cache that only DeleteAll clears; with RemoveAds at 1, nothing loads.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Start("wait 2", newInstall: false);
        Assert.Equal(0, Count("loaded"));
    }

    [Fact]
    public void InterstitialsTakeTurns()
    {
        Start("wait 2");
        var appLovinShows = "";
        // appLovinShows collects the running count after each call. The result 0, 0, 1, 1, 1, 1
        // means AppLovin showed only on the third call, and AdMob's five shows cover the other
        // five calls, including the last two, when AppLovin is off.
        for (int i = 0; i < 6; i++)
        {
            Ads.applovin_status = i < 4 ? ApplovinStatus.Enabled : ApplovinStatus.Disabled;
            Ads.ShowInterstitial();
            appLovinShows += Count("AppLovin interstitial");
            Do("wait 2");
        }
        Assert.Equal(("001111", 5), (appLovinShows, Count("INTERSTITIAL_ID shown")));
    }

    [Fact]
    public void PushAndAppLovinStart_AppLovinShows()
    {
        Start();
        Assert.Equal(1, Count("OneSignal started for app YOUR_ONESIGNAL_APP_ID"));
        Assert.Equal(1, Count("AppLovin started with key YOUR_APPLOVIN_SDK_KEY, listener Managers"));
        var applovin = Ads.applovin_Instance;
        Assert.False(applovin.IsInterLoaded());
        // No AppLovin interstitial is ready at first, but one is after a quarter second and
        // ShowBanner; two shows in a row print one AppLovin interstitial and still leave one
        // ready.
        Do("wait 0.25; Managers ShowBanner");
        Assert.True(applovin.IsInterLoaded());
        applovin.ShowInterstitial();
        applovin.ShowInterstitial();
        Assert.Equal((1, true), (Count("AppLovin interstitial"), applovin.IsInterLoaded()));
        // The Top and Center positions give the logged AppLovin banner coordinates -10000, -50000
        // and -10000, -40000.
        Ads.admob_ads_Instance.bannerPos = BannerPosition.Top;
        applovin.ShowBanner();
        Ads.admob_ads_Instance.bannerPos = BannerPosition.Center;
        applovin.ShowBanner();
        Assert.Equal((1, 1), (Count("-10000, -50000"), Count("-10000, -40000")));
    }

    [Fact]
    public void RewardedVideoReloadsAfterItIsShown_RemovedAdsStopAll()
    {
        Start("Managers OnYes; Managers CreateVideoAds; wait 2");
        Assert.True(Ads.IsVideoAdsLoaded());
        Do("Managers ShowVideoAds");
        Assert.Equal((1, false), (Count("VIDEO_ID shown"), Ads.IsVideoAdsLoaded()));
        Do("wait 3");
        Assert.True(Ads.IsVideoAdsLoaded());
        // Of the two banner hides, one before RemoveAds is set and one after, only one prints each
        // line; with ads removed, the video reports not loaded and no further AdMob line appears.
        Ads.applovin_Instance.HideBannerAds();
        AdmobGDPRManager.RemoveAds = 1;
        Ads.applovin_Instance.HideBannerAds();
        Assert.Equal((1, 1, false), (Count("BANNER_ID at Bottom hidden"), Count("AppLovin banner hidden"), Ads.IsVideoAdsLoaded()));
        int before = Count("AdMob");
        Ads.ShowInterstitial();
        Ads.ShowBanner();
        Do("Managers CreateVideoAds; Managers ShowVideoAds; wait 5");
        Assert.Equal(before, Count("AdMob"));
    }

    [Fact]
    public void HintsAreSpentOncePerLevel_AVideoEarnsOneWhenNoneAreLeft()
    {
        Start("Managers OnYes");
        Assert.Equal("3", Hints);
        PrefManager.Hints = 1;
        Do("Buttons Play; Buttons NextLevel");
        Assert.Equal("1", Hints);
        // The first Hint press spends the hint and marks it used; a second press in the same level
        // neither spends more nor plays a video.
        Do("Buttons Hint; Buttons Hint");
        Assert.Equal(("0", true, 0), (Hints, UnityEngine.Object.FindObjectOfType<GamePlayManager>().hint_used, Count("Unity Ads shows")));
        Assert.NotNull(GameObject.Find("Hint"));
        // After Reload with no hints left, Hint plays a Unity Ads video that finishes and earns
        // one hint back, while the new level's Hint object stays hidden.
        Do("Buttons Reload; Buttons Hint");
        Assert.Equal(("1", 1), (Hints, Count("Unity Ads shows")));
        Assert.Null(GameObject.Find("Hint"));
    }
}
