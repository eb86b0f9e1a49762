// Stand-in for the UnityEngine game engine, which cannot run here: objects, components and the
// messages the engine sends them. Only what the game's scripts, its start and its tests use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    internal bool destroyed;
    public virtual string name { get; set; }

    // As in the engine, a destroyed object compares equal to null.
    public static bool operator ==(Object a, Object b) => Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
    public static bool operator !=(Object a, Object b) => !(a == b);
    public override bool Equals(object other) => ReferenceEquals(this, other);
    public override int GetHashCode() => base.GetHashCode();
    static bool Alive(Object o) => o is not null && !o.destroyed;

    static GameObject Owner(Object o) => o as GameObject ?? ((Component)o).gameObject;

    public static T Instantiate<T>(T original) where T : Object
    {
        Transform from = Owner(original).transform;
        return Instantiate(original, from.position, from.rotation);
    }

    // Copies the object with its children, its components and their serialized fields; a field
    // that points inside the copied object points at the copy.
    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
    {
        var map = new Dictionary<Object, Object>();
        bool building = Host.building;
        Host.building = true;
        GameObject copy = Owner(original).Clone(map);
        copy.name += " (Clone)";
        foreach (KeyValuePair<Object, Object> pair in map)
        {
            if (pair.Key is not Component) continue;
            foreach (FieldInfo field in pair.Key.GetType().GetFields(Host.Members))
            {
                if (!field.IsPublic && !field.IsDefined(typeof(SerializeField))) continue;
                object value = field.GetValue(pair.Key);
                field.SetValue(pair.Value, value is Object o && map.TryGetValue(o, out Object inside) ? inside : value);
            }
        }
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        Host.building = building;
        Host.WakeAll();
        return (T)map[original];
    }

    /// <summary>
    /// In this stub Destroy takes effect at once and handles only a GameObject (a Component
    /// argument throws InvalidCastException), unlike Unity, which destroys components too and
    /// delays the actual destruction until after the current Update loop.
    /// </summary>
    public static void Destroy(Object obj) => ((GameObject)obj).Remove();

    public static void DontDestroyOnLoad(Object target) => Owner(target).kept = true;

    public static T FindObjectOfType<T>() where T : Object
    {
        foreach (GameObject o in Host.objects)
            if (o.activeInHierarchy && o.GetComponent<T>() is T found) return found;
        return null;
    }
}

public class GameObject : Object
{
    internal readonly List<Component> components = new();
    internal bool kept, prefab;
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;
    public Transform transform { get; }
    public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

    // A Transform type among the components (RectTransform) becomes the object's transform.
    public GameObject(string name = "New Game Object", params Type[] components)
    {
        this.name = name;
        prefab = Host.makingPrefab;
        if (!prefab) Host.objects.Add(this);
        Type shape = Array.Find(components, typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
        transform = (Transform)Attach((Component)Activator.CreateInstance(shape));
        foreach (Type type in components)
            if (type != shape) Attach((Component)Activator.CreateInstance(type, true));
        Host.WakeAll();
    }

    Component Attach(Component component)
    {
        component.gameObject = this;
        components.Add(component);
        if (!prefab && component is MonoBehaviour b) Host.behaviours.Add(b);
        return component;
    }

    public T GetComponent<T>()
    {
        foreach (Component c in components)
            if (c is T found) return found;
        return default;
    }

    public T GetComponentInChildren<T>()
    {
        T found = GetComponent<T>();
        foreach (Transform child in transform.children)
            if (found == null && child.gameObject.activeSelf) found = child.gameObject.GetComponentInChildren<T>();
        return found;
    }

    /// <summary>
    /// In this stub SetActive only sets the flag and sends no OnEnable or OnDisable, unlike Unity;
    /// a script first activated here gets its Awake at the next Host.Frame, not during the call as
    /// in Unity.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    /// <summary>
    /// In this stub a message that no script handles is silently ignored, unlike Unity, whose
    /// default for this overload requires a receiver and logs an error.
    /// </summary>
    public void SendMessage(string methodName, object value)
    {
        foreach (Component c in components.ToArray())
            if (c is MonoBehaviour b) Host.Send(b, methodName, value);
    }

    public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && o.activeInHierarchy);

    internal GameObject Clone(Dictionary<Object, Object> map)
    {
        var copy = new GameObject(name, transform.GetType()) { tag = tag, activeSelf = activeSelf };
        map[this] = copy;
        map[transform] = copy.transform;
        foreach (Component c in components)
            if (c != transform) map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType(), true));
        foreach (Transform child in transform.children)
            child.gameObject.Clone(map).transform.SetParent(copy.transform);
        return copy;
    }

    internal void Remove()
    {
        destroyed = true;
        foreach (Component c in components) c.destroyed = true;
        Host.objects.Remove(this);
        Host.behaviours.RemoveAll(b => b.destroyed);
        foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
        transform.SetParent(null);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
}

public class Behaviour : Component { }

// Awake, Start, Update, OnGUI and OnTriggerEnter are the script's own private methods, found by
// name as the engine does.
public class MonoBehaviour : Behaviour
{
    internal bool awoken, started;

    public Coroutine StartCoroutine(IEnumerator routine) => Host.Run(this, routine);

    // Stops only coroutines started by that method name; no script starts one by name, so there
    // is none to stop.
    public void StopCoroutine(string methodName) { }

    public static void print(object message) => Debug.Log(message);
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 localScale = Vector3.one;
    internal readonly List<Transform> children = new();
    public Transform parent { get; private set; }
    public Vector3 up => rotation * Vector3.up;
    public int childCount => children.Count;
    public Transform GetChild(int index) => children[index];
    public Transform FindChild(string name) => children.Find(c => c.name == name);

    // Positions are world positions, so the child stays where it is.
    public void SetParent(Transform newParent)
    {
        parent?.children.Remove(this);
        parent = newParent;
        newParent?.children.Add(this);
    }
}

public class RectTransform : Transform
{
    public Vector2 sizeDelta;
}

public class Coroutine
{
    internal MonoBehaviour owner;
    internal IEnumerator body;
    internal float wait;

    // Runs the body to its next yield unless a wait is still counting down; false once it ends.
    internal bool Step()
    {
        if (wait > 0 && (wait -= Time.deltaTime) > 0) return true;
        if (!body.MoveNext()) return false;
        wait = body.Current is WaitForSeconds w ? w.seconds : 0;
        return true;
    }
}

public class WaitForSeconds
{
    internal readonly float seconds;
    public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public class SerializeField : Attribute { }
public class HideInInspector : Attribute { }
