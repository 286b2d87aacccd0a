// The start: plays the Unity editor's part (scene layouts, Inspector values) and the player's.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        // args[0] and args[1] are the screen width and height; after the start, each console line
        // is one command until input ends.
        Start(int.Parse(args[0]), int.Parse(args[1]));
        string line;
        while ((line = Console.ReadLine()) != null)
            Do(line);
    }

    /// <summary>
    /// Registration order is the build order: Consent is index 0, MainMenu 1, LevelMenu 2, Level1 3
    /// and Level2 4. LoadScene(0) only marks the load as pending, and Run(0) carries it out and
    /// wakes the new components.
    /// </summary>
    public static void Start(int width, int height)
    {
        Screen.width = width;
        Screen.height = height;
        Application.identifier = "com.studio.fillglass";
        Engine.AddScene("Consent", Consent);
        Engine.AddScene("MainMenu", () => { AddCamera(); AddHintText(); AddButtons(); });
        Engine.AddScene("LevelMenu", () => { AddCamera(); AddButtons(); });
        Engine.AddScene("Level1", Level);
        Engine.AddScene("Level2", Level);
        SceneManager.LoadScene(0);
        Engine.Run(0);
    }

    // "wait S", "OBJECT", "OBJECT METHOD" or "OBJECT METHOD OTHER", as the README tells.
    public static void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0] == "wait")
        {
            // An empty line or a bare "wait" runs a zero-second step, which still finishes any
            // pending load. The invariant culture makes "0.5" parse the same on every machine.
            Engine.Run(words.Length > 1 ? float.Parse(words[1], CultureInfo.InvariantCulture) : 0);
            return;
        }
        // Find sees only active objects, so the level's Hint object, created inactive, cannot be
        // listed or messaged until it is shown.
        var target = GameObject.Find(words[0]);
        if (target == null)
            Console.WriteLine("No active object " + words[0]);
        else if (words.Length == 1)
            foreach (var component in target.GetComponents<Component>())
                foreach (var field in component.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                    Console.WriteLine(component.GetType().Name + "." + field.Name + " = " + field.GetValue(component));
        else
            target.SendMessage(words[1], words.Length > 2 ? GameObject.Find(words[2]).GetComponent<Collider2D>() : null);
        // A zero-second step right after the message lets a scene load that the message asked for
        // happen before the next line.
        Engine.Run(0);
    }

    static void Consent()
    {
        var managers = new GameObject("Managers");
        // Managers receives the consent, ad and hint managers, so a command such as "Managers
        // OnYes" reaches all of them through SendMessage.
        managers.AddComponent<GoogleMobileAdsDemoScript>();
        managers.AddComponent<ApplovinAdsManager>();
        var gdpr = managers.AddComponent<AdmobGDPRManager>();
        gdpr.adsStatus = AdsStatus.Show;
        gdpr.applovin_status = ApplovinStatus.Enabled;
        gdpr.consentform = new GameObject("ConsentForm");
        gdpr.OneSignalId = "YOUR_ONESIGNAL_APP_ID";
        managers.AddComponent<HintManager>();
        new GameObject("UnityAds").AddComponent<Unity_Ads>();
    }

    static void AddCamera()
    {
        var camera = new GameObject("Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraController>();
        new GameObject("Background").transform.parent = camera.transform;
    }

    static void AddHintText() { new GameObject("HintText").AddComponent<Text>(); }

    static void AddButtons() { new GameObject("Buttons").AddComponent<ButtonManager>(); }

    static void Level()
    {
        AddCamera();
        AddHintText();
        AddButtons();
        var hint = new GameObject("Hint");
        // Hint starts inactive; GamePlayManager.ShowHint activates it.
        hint.SetActive(false);
        new GameObject("GamePlayManager").AddComponent<GamePlayManager>().hint = hint;
        new GameObject("Glass").AddComponent<GlassOut>();
        var water = new GameObject("Water") { tag = "InGlassWater" };
        // The water floats until something sets its gravity; the tests expect the glass to do that
        // only for water tagged InGlassWater.
        water.AddComponent<Rigidbody2D>().gravityScale = 0;
        water.AddComponent<Collider2D>();
        var panel = new GameObject("Panel");
        var close = new GameObject("Close");
        close.transform.parent = panel.transform;
        close.AddComponent<ButtonManager>();
    }
}
