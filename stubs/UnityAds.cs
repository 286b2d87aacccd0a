// Stand-in for Unity Ads (an ad service): a show finishes once initialised and fails before.
using System;

namespace UnityEngine.Advertisements;

public enum ShowResult { Failed, Skipped, Finished }

public class ShowOptions
{
    public Action<ShowResult> resultCallback;
}

public static class Advertisement
{
    static bool initialized;

    public static void Initialize(string gameId)
    {
        initialized = true;
        Debug.Log("Unity Ads initialised for game " + gameId);
    }

    public static void Show(string placementId, ShowOptions showOptions)
    {
        Debug.Log("Unity Ads shows " + placementId);
        showOptions.resultCallback(initialized ? ShowResult.Finished : ShowResult.Failed);
    }
}
