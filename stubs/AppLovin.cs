// Stand-in for the AppLovin SDK (an ad service): a preload makes one interstitial ready.
using UnityEngine;

public static class AppLovin
{
    static string listener, sdkKey;
    static bool interstitialReady;

    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

    public static void SetSdkKey(string key) { sdkKey = key; }

    public static void InitializeSdk()
    {
        interstitialReady = false;
        Debug.Log("AppLovin started with key " + sdkKey + ", listener " + listener);
    }

    /// <summary>
    /// Here a preload is ready at once; in the real SDK, loading goes over the network and finishes
    /// later.
    /// </summary>
    public static void PreloadInterstitial() { interstitialReady = true; }

    public static bool HasPreloadedInterstitial() { return interstitialReady; }

    public static void ShowInterstitial()
    {
        interstitialReady = false;
        Debug.Log("AppLovin interstitial shown");
    }

    public static void ShowAd(float x, float y) { Debug.Log("AppLovin banner shown at " + x + ", " + y); }

    public static void HideAd() { Debug.Log("AppLovin banner hidden"); }
}
