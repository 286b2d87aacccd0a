using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Kept through loads; GetReference finds each scene's hint count.
/// </summary>
public class HintManager : MonoBehaviour
{
    public static HintManager instance;

    public Text hintText;

    void Awake()
    {
        instance = this;
    }

    public void GetReference()
    {
        hintText = GameObject.Find("HintText").GetComponent<Text>();
    }

    public void UpdateHintText()
    {
        hintText.text = PrefManager.Hints.ToString();
    }
}
