/*
 * Runs UI button actions: reloading or advancing scenes, returning to menus with interstitial ads,
 * spending or earning hints, closing a panel, and opening the store page or the native share
 * sheet.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonManager : MonoBehaviour
{
	public void Reload()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Home()
    {

        AdmobGDPRManager.instance.ShowInterstitial();
        SceneManager.LoadScene("MainMenu");
    }

    public void Play()
    {
        // The integer Range excludes 2, so it returns 0 or 1 and an ad shows on about half of
        // plays.
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            AdmobGDPRManager.instance.ShowInterstitial();
        }

        SceneManager.LoadScene("LevelMenu");
    }

    public void Hint()
    {
        // A hint is spent only when one is stored and unused; with none stored, a video ad is
        // offered; once used, nothing happens.
        if (PrefManager.Hints > 0 && !FindObjectOfType<GamePlayManager>().hint_used)
        {
            PrefManager.Hints--;
            HintManager.instance.UpdateHintText();
            FindObjectOfType<GamePlayManager>().ShowHint();
        }
        else if (PrefManager.Hints <= 0 && !FindObjectOfType<GamePlayManager>().hint_used)
        {
            Unity_Ads.Instance.ShowVideoAds();
        }
    }

    public void NextLevel()
    {
        // Loads the next scene by build index, so from index 3 it loads 4.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Close()
    {
        // Hides the parent object, so this button must sit directly inside the panel it closes.
        transform.parent.gameObject.SetActive(false);
    }
	public void RateUs()
	{
	Application.OpenURL("market://details?id="+Application.identifier);
	}
    public void Share()
    {
       //share text
        new NativeShare().SetSubject("Fill The Glass").SetTitle("Fill The Glass").SetText("Download this addicting game https://play.google.com/store/apps/details?id="+Application.identifier).Share();
    
    }
}
