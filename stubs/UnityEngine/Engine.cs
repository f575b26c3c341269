// A plain stand-in for the Unity engine: only what the game's scripts and the start call, done plainly.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public string name;

    public static void Destroy(GameObject obj) => Engine.dead.Add(obj);

    public static void DontDestroyOnLoad(GameObject obj) => obj.keep = true;

    // A copy of the prefab, its components' field values with it, put into the scene.
    public static GameObject Instantiate(GameObject original)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.transform.position = original.transform.position;
        foreach (var c in original.components)
        {
            var clone = (Component)c.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        copy.Send("Awake");
        Engine.objects.Add(copy);
        return copy;
    }
}

public class GameObject : Object
{
    public string tag = "Untagged";
    public bool activeSelf = true;
    public readonly Transform transform = new();
    internal readonly List<Component> components = new();
    internal bool keep;

    public GameObject(string name) { this.name = name; }

    /// <summary>
    /// This only sets the flag, unlike Unity, where SetActive also sends OnEnable or OnDisable to
    /// the object's scripts.
    /// </summary>
    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        c.Send("Awake");
        return c;
    }

    /// <summary>
    /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
    /// </summary>
    public static GameObject FindWithTag(string tag) => Engine.objects.Find(o => o.activeSelf && o.tag == tag);

    internal void Send(string message, params object[] args)
    {
        foreach (var c in components.ToList()) c.Send(message, args);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    internal bool started;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;

    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

    // Messages are found by name, private or public, as the engine sends them.
    internal void Send(string message, params object[] args) => GetType()
        .GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, args);
}

public class MonoBehaviour : Component
{
    public bool enabled = true;

    public static void print(object message) => System.Console.WriteLine(message);
}

public class Transform
{
    public Vector3 position;

    public void Translate(Vector3 translation) => position = position + translation;
}

public struct Vector3
{
    public float x, y, z;

    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

    public static Vector3 left => new Vector3(-1, 0, 0);
    public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public class Collider : Component { }

public class Rigidbody : Component
{
    public float mass = 1;
    public Vector3 velocity;

    // A force applied over one physics step.
    public void AddForce(float x, float y, float z) => velocity = velocity + new Vector3(x, y, z) * (Time.fixedDeltaTime / mass);
}

public class AudioClip : Object { }

public class AudioSource : Component
{
    /// <summary>
    /// This prints the clip's name and ignores volumeScale, where Unity plays the clip at that
    /// scaled volume.
    /// </summary>
    public void PlayOneShot(AudioClip clip, float volumeScale) => System.Console.WriteLine("(sound) " + clip.name);
}

public enum KeyCode { Space, Escape }

public static class Input
{
    internal static KeyCode[] down = { };

    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
}

public static class Time
{
    public static float fixedDeltaTime = 0.02f, timeScale = 1, deltaTime;
}

public static class Random
{
    static readonly System.Random random = new();

    // Both ends included.
    public static float Range(float min, float max) => min + (max - min) * random.Next(1000001) / 1000000f;
}

public static class Application
{
    public static bool quitting;

    /// <summary>
    /// This only sets the flag that Game's input loop checks, where Unity closes the running
    /// player.
    /// </summary>
    public static void Quit() => quitting = true;
}

// The engine's loop: the start calls Frame once a frame with the keys pressed in it.
public static class Engine
{
    public static readonly List<GameObject> objects = new();
    internal static readonly HashSet<GameObject> dead = new();
    static HashSet<(Collider, Collider)> touching = new();

    public static void Frame(params KeyCode[] keys)
    {
        Input.down = keys;
        Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
        if (Time.deltaTime > 0) Physics();
        foreach (var b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
        {
            if (!b.enabled || !b.gameObject.activeSelf) continue;
            if (!b.started) b.Send("Start");
            b.started = true;
            b.Send("Update");
        }
        Input.down = new KeyCode[0];
        objects.RemoveAll(dead.Contains);
        dead.Clear();
    }

    static void Physics()
    {
        var active = objects.Where(o => o.activeSelf).ToList();
        // A unit box round each position as the last frame left it; OnTriggerEnter goes to both sides in the frame
        // they start to overlap. Then the bodies fall and move.
        var colliders = active.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
        var now = new HashSet<(Collider, Collider)>();
        foreach (var a in colliders)
            foreach (var b in colliders)
                if (a != b && Overlap(a.transform.position, b.transform.position)) now.Add((a, b));
        // Any two overlapping colliders get OnTriggerEnter here, while Unity sends it only when
        // one is a trigger and one of the pair has a Rigidbody.
        foreach (var (a, b) in now.Except(touching)) a.gameObject.Send("OnTriggerEnter", b);
        touching = now;
        foreach (var body in active.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
        {
            body.velocity.y -= 9.81f * Time.deltaTime;
            body.transform.Translate(body.velocity * Time.deltaTime);
        }
    }

    static bool Overlap(Vector3 p, Vector3 q) =>
        System.Math.Abs(p.x - q.x) < 1 && System.Math.Abs(p.y - q.y) < 1 && System.Math.Abs(p.z - q.z) < 1;
}
