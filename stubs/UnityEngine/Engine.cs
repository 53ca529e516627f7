// A stand-in for the Unity 4 engine, not Unity nor its code: only the members the game's scripts call,
// written from those callers, and Engine, the host's side: the frames, the keys held and the scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
    public static string[] buildOrder;
    public static Action<string> build;
    public static Dictionary<string, KeyCode[]> axes = new Dictionary<string, KeyCode[]>();
    public static List<GameObject> objects = new List<GameObject>();
    internal static List<Timer> timers = new List<Timer>();
    internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = held;
    internal static float time;
    internal static int loading = -1;

    internal static T[] Live<T>()
    {
        return objects.ToArray().SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    static void Send(string message)
    {
        foreach (MonoBehaviour b in Live<MonoBehaviour>())
            if (b.enabled)
                b.Call(message, null);
    }

    // Each frame: Start, FixedUpdate, the physics step, Update, then coroutines and invokes that are due.
    public static void Run(int frames, params KeyCode[] keys)
    {
        for (int i = 0; i < frames; i++)
        {
            held = new HashSet<KeyCode>(keys);
            down = i == 0 ? held : new HashSet<KeyCode>();
            Load();
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
                if (b.enabled && !b.started)
                {
                    b.started = true;
                    b.Call("Start", null);
                }
            Send("FixedUpdate");
            Physics2D.Step();
            Send("Update");
            foreach (Timer t in timers.ToArray())
                if (t.at <= time + 0.001f && timers.Remove(t))
                    t.Run();
            time += Time.deltaTime;
            objects.RemoveAll(o => o.destroyed);
            timers.RemoveAll(t => t.owner.gameObject.destroyed);
        }
    }

    // A LoadLevel takes effect here: the scene's objects go and the start builds the new one.
    public static void Load()
    {
        if (loading < 0)
            return;
        foreach (GameObject o in objects)
            o.destroyed = true;
        objects.Clear();
        timers.Clear();
        Application.loadedLevel = loading;
        loading = -1;
        build(buildOrder[Application.loadedLevel]);
    }
}

class Timer
{
    public MonoBehaviour owner;
    public IEnumerator routine;
    public string method;
    public float at;

    public void Run()
    {
        if (method != null)
            owner.Call(method, null);
        else if (routine.MoveNext())
        {
            WaitForSeconds wait = routine.Current as WaitForSeconds;
            at = Engine.time + (wait == null ? 0 : wait.seconds);
            Engine.timers.Add(this);
        }
    }
}

public class Object
{
    internal bool destroyed;
    public virtual string name { get; set; }

    public static implicit operator bool(Object o)
    {
        return o != null && !(o is Component ? ((Component)o).gameObject : o).destroyed;
    }

    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        // Each component is copied field by field, so references a copied script holds to the
        // source's components still point there, where Unity redirects them to the clone's.
        GameObject source = original as GameObject ?? ((Component)original).gameObject;
        GameObject clone = new GameObject(source.name);
        clone.tag = source.tag;
        clone.layer = source.layer;
        clone.components.Clear();
        foreach (Component c in source.components)
        {
            Component copy = (Component)c.MemberwiseClone();
            copy.gameObject = clone;
            clone.components.Add(copy);
            if (copy is MonoBehaviour)
                ((MonoBehaviour)copy).started = false;
        }
        clone.transform.position = position;
        clone.transform.rotation = rotation;
        return clone;
    }

    /// <summary>
    /// A component throws here on the cast, where Unity removes just that component; a GameObject
    /// counts as gone at once for bool and Find, where Unity destroys it after the frame's updates.
    /// </summary>
    public static void Destroy(Object obj)
    {
        ((GameObject)obj).destroyed = true;
    }
}

public sealed class GameObject : Object
{
    public string tag = "Untagged";
    public int layer;
    internal List<Component> components = new List<Component>();

    public GameObject(string name)
    {
        this.name = name;
        AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public Transform transform { get { return GetComponent<Transform>(); } }

    public T AddComponent<T>() where T : Component, new()
    {
        T component = new T();
        component.gameObject = this;
        components.Add(component);
        return component;
    }

    public T GetComponent<T>()
    {
        return components.OfType<T>().FirstOrDefault();
    }

    public static GameObject Find(string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name && !o.destroyed);
    }

    public void SendMessage(string methodName, object value = null)
    {
        foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray())
            b.Call(methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform { get { return gameObject.transform; } }
    public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
    public override string name { get { return gameObject.name; } }
    public string tag { get { return gameObject.tag; } }

    public T GetComponent<T>()
    {
        return gameObject.GetComponent<T>();
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Vector3 localScale = new Vector3(1, 1, 1);
    public Vector3 up { get { return rotation * new Vector3(0, 1, 0); } }
    public Vector3 right { get { return rotation * Vector3.right; } }
}

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;

    // Messages are found by name, private ones too, as Unity calls them.
    internal void Call(string method, object value)
    {
        MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        if (m != null)
            m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
    }

    public void StartCoroutine(IEnumerator routine)
    {
        // A step yielding anything but WaitForSeconds is due at once, so a routine started in
        // Start or Update resumes in that frame's timer pass, not the next frame as in Unity.
        new Timer { owner = this, routine = routine }.Run();
    }

    public void Invoke(string methodName, float time)
    {
        Engine.timers.Add(new Timer { owner = this, method = methodName, at = Engine.time + time });
    }

    public void CancelInvoke(string methodName)
    {
        Engine.timers.RemoveAll(t => t.owner == this && t.method == methodName);
    }

    public static void print(object message)
    {
        Debug.Log(message);
    }
}

public class WaitForSeconds
{
    internal float seconds;

    public WaitForSeconds(float seconds)
    {
        this.seconds = seconds;
    }
}

public static class Time
{
    /// <summary>
    /// Fixed for every frame here; Unity's deltaTime follows the real frame time.
    /// </summary>
    public const float deltaTime = 0.02f;
}

public static class Debug
{
    public static void Log(object message)
    {
        Console.WriteLine(message);
    }
}

public static class Application
{
    public static int loadedLevel { get; internal set; }

    public static void LoadLevel(int index)
    {
        Engine.loading = index;
    }

    public static void LoadLevel(string name)
    {
        LoadLevel(Array.IndexOf(Engine.buildOrder, name));
    }
}

public enum KeyCode { A, B, D, M, R, W, Space, Return, KeypadEnter, UpArrow, DownArrow, LeftArrow, RightArrow }

public static class Input
{
    public static bool anyKeyDown { get { return Engine.down.Count > 0; } }

    public static bool GetKeyDown(KeyCode key)
    {
        return Engine.down.Contains(key);
    }

    // The axes are project settings: a negative key and a positive one.
    public static float GetAxisRaw(string axisName)
    {
        KeyCode[] keys = Engine.axes[axisName];
        return (Engine.held.Contains(keys[1]) ? 1 : 0) - (Engine.held.Contains(keys[0]) ? 1 : 0);
    }

    /// <summary>
    /// Returns the raw -1, 0 or 1 at once, while Unity eases keyboard axes toward it over time.
    /// </summary>
    public static float GetAxis(string axisName)
    {
        return GetAxisRaw(axisName);
    }
}

// Parameters are kept where the start and tests can read them.
public class Animator : Behaviour
{
    public float speed = 1;
    public Dictionary<string, object> parameters = new Dictionary<string, object>();

    public void SetTrigger(string name)
    {
        parameters[name] = true;
    }

    public void SetBool(string name, bool value)
    {
        parameters[name] = value;
    }

    public void SetFloat(string name, float value)
    {
        parameters[name] = value;
    }
}

public class Camera : Behaviour
{
    public float orthographicSize;
    /// <summary>
    /// The first live Camera whatever its tag, where Unity's main is the first enabled one tagged
    /// MainCamera.
    /// </summary>
    public static Camera main { get { return Engine.Live<Camera>().FirstOrDefault(); } }
}

public class AudioListener : Behaviour
{
}

public struct Bounds
{
    public Vector3 size;
}

// A blank placeholder: only its size.
public class Sprite : Object
{
    public Bounds bounds;
}

public class SpriteRenderer : Component
{
    public Sprite sprite;
}
