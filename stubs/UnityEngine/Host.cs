// Stand-in for the UnityEngine game engine, which cannot run here: the frame loop, scenes, time,
// input, settings store and log. Host is the engine player's side: the start and the tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public static class Host
{
    internal static readonly List<GameObject> objects = new();
    internal static readonly List<MonoBehaviour> behaviours = new();
    internal static readonly List<(string name, Action build)> scenes = new();
    static readonly List<Coroutine> routines = new();
    static readonly Dictionary<(Type, string), MethodInfo> methods = new();
    internal static bool building, makingPrefab;
    internal const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    // Registers a scene under the next build index; build makes its objects as a scene file would.
    public static void AddScene(string name, Action build) => scenes.Add((name, build));

    // Objects made by build stay out of the scene, never updated or found, until instantiated.
    public static T Prefab<T>(Func<T> build)
    {
        makingPrefab = true;
        T prefab = build();
        makingPrefab = false;
        return prefab;
    }

    // Sets a serialized field, private ones too, as the scene file does.
    public static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, Members).SetValue(target, value);

    // A fresh engine: no objects, scenes, coroutines or stored settings, normal time.
    public static void Reset()
    {
        foreach (GameObject o in objects.ToArray())
            if (!o.destroyed) o.Remove();
        scenes.Clear();
        routines.Clear();
        SceneManagement.SceneManager.active = default;
        Time.timeScale = 1f;
        PlayerPrefs.DeleteAll();
    }

    // One frame: pending Starts, a physics step, Updates, coroutines, a GUI pass. tap and key are
    // what the player presses in it.
    public static void Frame(bool tap = false, KeyCode key = KeyCode.None)
    {
        Input.tapped = tap;
        Input.held = key;
        for (List<MonoBehaviour> waiting; (waiting = behaviours.FindAll(b => !b.started && b.gameObject.activeInHierarchy)).Count > 0;)
        {
            foreach (MonoBehaviour b in waiting)
            {
                Wake(b);
                if (b.destroyed || b.started) continue;
                b.started = true;
                Send(b, "Start");
            }
        }
        foreach (GameObject o in objects.ToArray())
            if (o.activeInHierarchy) o.GetComponent<Rigidbody>()?.Step(Time.deltaTime);
        foreach (MonoBehaviour b in behaviours.ToArray())
            if (Ready(b)) Send(b, "Update");
        foreach (Coroutine r in routines.ToArray())
            if (!Ready(r.owner) || !r.Step()) routines.Remove(r);
        foreach (MonoBehaviour b in behaviours.ToArray())
            if (Ready(b)) Send(b, "OnGUI");
        Input.tapped = false;
        Input.held = KeyCode.None;
        GUILayout.typed = GUILayout.clicked = null;
    }

    static bool Ready(MonoBehaviour b) => !b.destroyed && b.started && b.gameObject.activeInHierarchy;

    internal static Coroutine Run(MonoBehaviour owner, IEnumerator body)
    {
        var routine = new Coroutine { owner = owner, body = body };
        if (routine.Step()) routines.Add(routine);
        return routine;
    }

    // Awake for each active script not yet awake, unless a scene or a copy is still being built.
    internal static void WakeAll()
    {
        foreach (MonoBehaviour b in behaviours.ToArray()) Wake(b);
    }

    static void Wake(MonoBehaviour b)
    {
        if (building || b.awoken || b.destroyed || !b.gameObject.activeInHierarchy) return;
        b.awoken = true;
        Send(b, "Awake");
    }

    internal static void Send(MonoBehaviour target, string message, params object[] args)
    {
        Type type = target.GetType();
        if (!methods.TryGetValue((type, message), out MethodInfo method))
        {
            for (Type t = type; method == null && t != null; t = t.BaseType)
                method = t.GetMethod(message, Members | BindingFlags.DeclaredOnly);
            methods[(type, message)] = method;
        }
        method?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}

public static class Time
{
    public static float timeScale = 1f;
    public static float deltaTime => timeScale / 60f;
}

public enum KeyCode { None, Escape }

public static class Input
{
    internal static bool tapped;
    internal static KeyCode held;
    public static bool GetMouseButtonDown(int button) => button == 0 && tapped;
    public static bool GetKey(KeyCode key) => key == held;
}

public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

public static class Application
{
    public static NetworkReachability internetReachability;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Random
{
    static System.Random source = new();
    public static void InitState(int seed) => source = new System.Random(seed);
    public static int Range(int min, int max) => source.Next(min, max);
}

// Kept in memory for the run.
public static class PlayerPrefs
{
    static readonly Dictionary<string, object> store = new();
    public static float GetFloat(string key, float defaultValue = 0f) => store.TryGetValue(key, out object v) ? (float)v : defaultValue;
    public static void SetFloat(string key, float value) => store[key] = value;
    public static int GetInt(string key, int defaultValue = 0) => store.TryGetValue(key, out object v) ? (int)v : defaultValue;
    public static void SetInt(string key, int value) => store[key] = value;
    public static void DeleteAll() => store.Clear();
}
