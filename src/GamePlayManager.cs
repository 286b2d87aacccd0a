/*
 * Holds a level's hint object; ShowHint makes it visible and records the hint as used.
 */
using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    public GameObject hint;

    public bool hint_used;

    public void ShowHint()
    {
        hint.SetActive(true);
        hint_used = true;
    }
}
