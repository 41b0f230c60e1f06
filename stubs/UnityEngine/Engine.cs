// Stand-in for the Unity engine, which can't be had here: only what the game's scripts and the start call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }

    /// <summary>
    /// Only null gives false here; Unity also gives false for a destroyed object.
    /// </summary>
    public static implicit operator bool(Object obj) => obj is not null;

    /// <summary>
    /// Unlike Unity, the rotation is ignored, child objects are not copied and each component is a
    /// field-by-field copy.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        var source = (GameObject)original;
        var copy = new GameObject(source.name + "(Clone)");
        copy.transform.position = position;
        foreach (var part in source.Components.Skip(1))
        {
            var clone = (Component)part.MemberwiseClone();
            clone.gameObject = copy;
            copy.Components.Add(clone);
        }
        Scene.Enable();
        return copy;
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    public Vector3 position;
    public Transform parent;
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    public void Invoke(string methodName, float time) => Scene.Invokes.Add((Scene.time + time, this, methodName));
}

public class GameObject : Object
{
    internal readonly List<Component> Components = new();
    public bool activeSelf { get; private set; } = true;
    public Transform transform => (Transform)Components[0];
    public bool activeInHierarchy => activeSelf && (transform.parent?.gameObject.activeInHierarchy ?? true);

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Scene.Objects.Add(this);
    }

    public void SetActive(bool value)
    {
        activeSelf = value;
        Scene.Enable();
    }

    public T AddComponent<T>() where T : Component, new()
    {
        // Unity runs Awake inside AddComponent on an active object; here no script call happens
        // until the next Scene.Enable.
        var part = new T { gameObject = this };
        Components.Add(part);
        return part;
    }

    public T GetComponent<T>() where T : Component => Components.OfType<T>().FirstOrDefault();

    public T[] GetComponents<T>() where T : Component => Components.OfType<T>().ToArray();
}

// The host's side: loads the scene that a builder makes (Awake and OnEnable, then Start), and lets game time pass.
public static class Scene
{
    public static readonly List<GameObject> Objects = new();
    internal static float time;
    internal static readonly List<(float due, MonoBehaviour target, string method)> Invokes = new();
    static readonly HashSet<MonoBehaviour> awoken = new(), enabled = new(), started = new();
    static bool building;

    public static void Load(Action build)
    {
        Objects.Clear();
        Invokes.Clear();
        building = true;
        build();
        building = false;
        Enable();
        Wait(0);
    }

    public static void Wait(float seconds)
    {
        float end = time + seconds;
        while (true)
        {
            foreach (var script in Scripts())
            {
                if (started.Add(script)) Call(script, "Start");
            }
            var next = Invokes.Where(i => i.due <= end).OrderBy(i => i.due).FirstOrDefault();
            if (next.target == null) break;
            Invokes.Remove(next);
            time = next.due;
            Call(next.target, next.method);
        }
        time = end;
    }

    internal static void Enable()
    {
        enabled.RemoveWhere(script => !script.gameObject.activeInHierarchy);
        if (building) return;
        foreach (var script in Scripts())
        {
            if (awoken.Add(script)) Call(script, "Awake");
            if (script.gameObject.activeInHierarchy && enabled.Add(script)) Call(script, "OnEnable");
        }
    }

    static IEnumerable<MonoBehaviour> Scripts() =>
        from obj in Objects.ToList() from script in obj.GetComponents<MonoBehaviour>() where obj.activeInHierarchy select script;

    static void Call(MonoBehaviour script, string method) =>
        script.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)?.Invoke(script, null);
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);

    public override string ToString() => $"({x}, {y}, {z})";
}

public struct Quaternion
{
    /// <summary>
    /// All zeros here, whereas Unity's identity has w of 1.
    /// </summary>
    public static Quaternion identity => new();
}

public struct Color
{
    /// <summary>
    /// All zeros here, unlike Unity's opaque green.
    /// </summary>
    public static Color green => new();
}

// The editor's scene view, which isn't here: draws nothing.
public static class Gizmos
{
    public static Color color;

    public static void DrawSphere(Vector3 center, float radius)
    {
    }
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

// A blank placeholder with a name.
public class Sprite : Object
{
}

public class Animator : Behaviour
{
    public string lastTrigger;

    /// <summary>
    /// Only records the name; a Unity Animator sets the trigger in its controller.
    /// </summary>
    public void SetTrigger(string name) => lastTrigger = name;
}

// The device's stand-in: prints that the sound played.
public class AudioSource : Behaviour
{
    public void Play() => Console.WriteLine("(sound: " + name + ")");
}

// The Resources folder: the prefabs that the host registered by name.
public static class Resources
{
    public static readonly Dictionary<string, Object> Prefabs = new();

    public static Object Load(string path) => Prefabs.GetValueOrDefault(path);
}

// Kept as key=value lines in PlayerPrefs.txt in the working folder, so they last from run to run.
public static class PlayerPrefs
{
    const string FileName = "PlayerPrefs.txt";

    static Dictionary<string, string> All() => File.Exists(FileName)
        ? File.ReadAllLines(FileName).Select(line => line.Split('=', 2)).ToDictionary(pair => pair[0], pair => pair[1])
        : new();

    public static bool HasKey(string key) => All().ContainsKey(key);

    public static string GetString(string key) => All().GetValueOrDefault(key, "");

    /// <summary>
    /// Parses the stored string, so SetString values read back as ints; Unity keeps int and string
    /// entries apart.
    /// </summary>
    public static int GetInt(string key) => int.TryParse(GetString(key), out int value) ? value : 0;

    public static void SetString(string key, string value)
    {
        var all = All();
        all[key] = value;
        File.WriteAllLines(FileName, all.Select(pair => pair.Key + "=" + pair.Value));
    }
}
