using UnityEngine;

public static class PrefManager
{
    /// <summary>
    /// 3 on a new install.
    /// </summary>
    public static int Hints
    {
        get { return PlayerPrefs.GetInt("Hints", 3); }
        set { PlayerPrefs.SetInt("Hints", value); PlayerPrefs.Save(); }
    }
}
