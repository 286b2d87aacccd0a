// Stand-in for the Unity engine: the members that src/ and the start call, run by a host loop
// (Engine) on a simulated clock.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name { get; set; }

    /// <summary>
    /// Unity's ToString adds the type in brackets after the name; here it gives the name alone.
    /// </summary>
    public override string ToString() { return name ?? GetType().Name; }

    public static T FindObjectOfType<T>()
    {
        return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<T>()).FirstOrDefault();
    }

    public static void DontDestroyOnLoad(Object target)
    {
        (target as GameObject ?? ((Component)target).gameObject).kept = true;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public Transform transform;
    internal bool kept;
    List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public bool activeSelf { get; private set; } = true;

    public void SetActive(bool value) { activeSelf = value; }

    public T AddComponent<T>() where T : Component, new()
    {
        // Unity runs Awake inside AddComponent on an active object; here Awake and Start wait for
        // the end of the step.
        var component = new T { gameObject = this };
        components.Add(component);
        Engine.fresh.Add(component);
        return component;
    }

    public T GetComponent<T>() { return GetComponents<T>().FirstOrDefault(); }

    public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

    public static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name && o.activeSelf);
    }

    // Calls the method, public or not, on every component that has it.
    public void SendMessage(string methodName, object value = null)
    {
        // Unity's default SendMessage logs an error when no component has the method; here nothing
        // happens.
        foreach (var component in GetComponents<Component>())
            Engine.Call(component, methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }

    public Transform transform { get { return gameObject.transform; } }

    public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
}

public class Transform : Component
{
    public Vector3 localScale = new Vector3(1, 1, 1);

    public Transform parent { get; set; }

    public Transform GetChild(int index) { return Engine.objects.Select(o => o.transform).Where(t => t.parent == this).ElementAt(index); }
}

public class MonoBehaviour : Component
{
    public void Invoke(string methodName, float time)
    {
        Engine.At(time, this, () => Engine.Call(this, methodName, null));
    }

    public void StartCoroutine(IEnumerator routine)
    {
        // Unity resumes a coroutine that yields null on the next frame; here anything but
        // WaitForSeconds resumes with no time passing.
        if (routine.MoveNext())
            Engine.At((routine.Current as WaitForSeconds)?.seconds ?? 0, this, () => StartCoroutine(routine));
    }
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds) { this.seconds = seconds; }
}

public class Camera : Component { public float orthographicSize = 5; }

public class Collider2D : Component { }

public class Rigidbody2D : Component { public float gravityScale = 1; }

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    /// <summary>
    /// Unity prints each coordinate with fixed decimals; here the floats print in full.
    /// </summary>
    public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
}

public static class Debug
{
    public static void Log(object message) { Console.WriteLine(message); }
}

public static class Application
{
    public static string identifier;

    public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
}

public static class Screen { public static int width, height; }

public static class Random
{
    static System.Random random = new System.Random();

    public static int Range(int min, int max) { return random.Next(min, max); }
}

// Kept in a key=value file in the working directory, so a later start sees what was saved.
public static class PlayerPrefs
{
    const string path = "PlayerPrefs.txt";
    static Dictionary<string, int> values;

    static Dictionary<string, int> Values
    {
        get { return values ??= File.Exists(path) ? File.ReadLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>(); }
    }

    public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out int value) ? value : defaultValue; }

    public static void SetInt(string key, int value) { Values[key] = value; }

    /// <summary>
    /// Unity also saves on quit; here only Save and DeleteAll touch the file.
    /// </summary>
    public static void Save() { File.WriteAllLines(path, Values.Select(p => p.Key + "=" + p.Value)); }

    public static void DeleteAll() { values = new Dictionary<string, int>(); File.Delete(path); }
}

public class PropertyAttribute : Attribute { }

public class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }

public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }

/// <summary>
/// Unity's AddComponent also adds the components this attribute requires; here the attribute is
/// never read.
/// </summary>
public class RequireComponent : Attribute { public RequireComponent(Type type) { } }

// The host loop: scenes in build order, a simulated clock, and Unity's order of a load.
public static class Engine
{
    public static float time;
    internal static List<GameObject> objects = new List<GameObject>();
    internal static List<Component> fresh = new List<Component>();
    internal static List<(string name, Action layout)> scenes = new List<(string, Action)>();
    internal static int active = -1, pending = -1;
    static List<(float at, MonoBehaviour owner, Action action)> timers = new List<(float, MonoBehaviour, Action)>();

    public static void AddScene(string name, Action layout) { scenes.Add((name, layout)); }

    public static void Reset()
    {
        time = 0;
        active = pending = -1;
        objects.Clear();
        fresh.Clear();
        scenes.Clear();
        timers.Clear();
    }

    internal static void At(float seconds, MonoBehaviour owner, Action action) { timers.Add((time + seconds, owner, action)); }

    internal static object Call(object target, string methodName, object value)
    {
        var method = target.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
        return method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
    }

    // Lets the seconds pass, running each timer at its time.
    public static void Run(float seconds)
    {
        float end = time + seconds;
        EndStep();
        while (timers.Count > 0 && timers.Min(t => t.at) <= end)
        {
            var timer = timers.OrderBy(t => t.at).First();
            timers.Remove(timer);
            time = timer.at;
            if (objects.Contains(timer.owner.gameObject))
                timer.action();
            EndStep();
        }
        time = end;
    }

    // A load asked for in the step destroys what is not kept and lays out the new scene; every
    // new component wakes before any starts.
    static void EndStep()
    {
        while (pending >= 0 || fresh.Count > 0)
        {
            if (pending >= 0)
            {
                active = pending;
                pending = -1;
                // In Unity, destroyed objects then compare equal to null; here references to the
                // removed objects stay non-null.
                objects.RemoveAll(o => !o.kept);
                scenes[active].layout();
            }
            var woken = fresh.ToList();
            fresh.Clear();
            foreach (var component in woken)
                Call(component, "Awake", null);
            foreach (var component in woken)
                if (Call(component, "Start", null) is IEnumerator routine)
                    ((MonoBehaviour)component).StartCoroutine(routine);
        }
    }
}
