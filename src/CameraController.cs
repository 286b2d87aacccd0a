/*
 * Sets the orthographic camera size and stretches the background child to fit the screen's
 * height-to-width ratio. Outside LevelMenu it first refreshes the hint display through the
 * HintManager singleton.
 */
using UnityEngine;


public class CameraController : MonoBehaviour
{
    public GameObject Bg;
    private void Start()
    {
      
        if (UnityEngine.SceneManagement.SceneManager.GetActiveScene().name != "LevelMenu")
        {
            HintManager.instance.GetReference();
            HintManager.instance.UpdateHintText();
        }
        SetAspectRatioGameScene();
    }



    void SetAspectRatioGameScene()
    {
      
        // Replaces any Bg set in the inspector with the first child, so the camera needs at least
        // one child.
        Bg = transform.GetChild(0).gameObject;
        float globalRatio = (float)Screen.height / Screen.width;

        // This default size remains when the ratio matches none of the cases below, and Bg's scale
        // is then left unchanged.
        GetComponent<Camera>().orthographicSize = 5.0f;

        // Rounding to two places lets the exact float comparisons match. For example, 1920x1080
        // gives 1.777…, which rounds to 1.78 and yields size 5.3 and Bg scale (1.15, 1.1, 1);
        // 2960x1440 gives 2.055…, which rounds to 2.06 and yields size 6.
        globalRatio = (float)System.Math.Round(globalRatio, 2);
     
        if (globalRatio == 1.6f)
        {
            GetComponent<Camera>().orthographicSize = 5.0f;
            Bg.transform.localScale = new Vector3(1.15f, 1, 1);
        }
        else if (globalRatio == 1.78f)
        {
            GetComponent<Camera>().orthographicSize = 5.3f;
            Bg.transform.localScale = new Vector3(1.15f, 1.1f, 1);
        }
        else if (globalRatio == 1.5f)
        {
            GetComponent<Camera>().orthographicSize = 4.75f;
            Bg.transform.localScale = new Vector3(1.15f, 1f, 1);
        }
        else if (globalRatio == 1.33f)
        {
            GetComponent<Camera>().orthographicSize = 4.75f;
            Bg.transform.localScale = new Vector3(1.28f, 1f, 1);
        }
        else if (globalRatio == 1.67f)
        {
            GetComponent<Camera>().orthographicSize = 5.35f;
            Bg.transform.localScale = new Vector3(1.15f, 1.1f, 1);
        }
        else if (globalRatio == 1.25f)
        {
            GetComponent<Camera>().orthographicSize = 4.75f;
            Bg.transform.localScale = new Vector3(1.35f, 1, 1);
        }
        else if (globalRatio == 2.06f)
        {
            GetComponent<Camera>().orthographicSize = 6f;
            Bg.transform.localScale = new Vector3(1.1f, 1.2f, 1);
        }
        else if (globalRatio == 2.0f)
        {
            GetComponent<Camera>().orthographicSize = 6f;
            Bg.transform.localScale = new Vector3(1.1f, 1.22f, 1);
        }
        else if (globalRatio == 2.11f)
        {
            GetComponent<Camera>().orthographicSize = 6.35f;
            Bg.transform.localScale = new Vector3(1.15f, 1.3f, 1);
        }
        else if (globalRatio == 2.17f)
        {   
            GetComponent<Camera>().orthographicSize = 6.35f;
            Bg.transform.localScale = new Vector3(1.15f, 1.3f, 1);
        }
    }
}
