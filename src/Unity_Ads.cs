using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded videos from Unity Ads; one watched to the end earns a hint.
/// </summary>
public class Unity_Ads : MonoBehaviour
{
    public static Unity_Ads Instance;

    public string gameId = "YOUR_UNITY_GAME_ID";

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        DontDestroyOnLoad(gameObject);
        Advertisement.Initialize(gameId);
    }

    public void ShowVideoAds()
    {
        Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
    }

    void HandleShowResult(ShowResult result)
    {
        if (result == ShowResult.Finished)
        {
            PrefManager.Hints++;
            HintManager.instance.UpdateHintText();
        }
    }
}
