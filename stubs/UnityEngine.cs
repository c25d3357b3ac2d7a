// Stand-in for the Unity engine: the members the scripts call, plus Engine, the host's scene and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Engine {
    public static readonly List<GameObject> objects = new();
    static readonly List<(float due, GameObject owner, Action act)> jobs = new();

    internal static void Later(float delay, GameObject owner, Action act) => jobs.Add((Time.time + delay, owner, act));

    internal static void Call(object target, string method) =>
        target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            ?.Invoke(target, null);

    static void Each(string method, Func<MonoBehaviour, bool> when) {
        foreach (var b in objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            if (b.enabled && b.gameObject.activeSelf && when(b)) Call(b, method);
    }

    // One frame, in the order of Unity's player loop.
    public static void Frame(float seconds) {
        Time.deltaTime = seconds;
        Time.time += seconds;
        Each("Start", b => !b.started && (b.started = true));
        Each("Update", b => true);
        foreach (var job in jobs.Where(j => j.due <= Time.time).ToList()) {
            jobs.Remove(job);
            if (job.owner == null || objects.Contains(job.owner)) job.act();
        }
        GUI.drawn.Clear();
        Each("OnGUI", b => true);
        Input.down.Clear();
        Input.up.Clear();
    }
}

public class Object {
    public string name;

    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
        // The clone is always active and gets no children, while Unity copies the original's
        // active state and its hierarchy.
        var copy = new GameObject(original.name + "(Clone)");
        copy.transform.position = position;
        copy.components.AddRange(original.components.Select(c => (Component)c.MemberwiseClone()));
        copy.components.ForEach(c => c.gameObject = copy);
        return copy;
    }

    /// <summary>
    /// Only GameObjects pass the cast, and a removed one is not null; Unity also destroys
    /// components and makes destroyed objects equal null.
    /// </summary>
    public static void Destroy(Object obj, float t) => Engine.Later(t, null, () => Engine.objects.Remove((GameObject)obj));
}

public class GameObject : Object {
    internal readonly List<Component> components = new();
    public readonly Transform transform;
    public string tag = "Untagged";
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name) {
        this.name = name;
        transform = new Transform { gameObject = this };
        Engine.objects.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public static GameObject Find(string name) => Engine.objects.FirstOrDefault(g => g.activeSelf && g.name == name);
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new() {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
}

public class Component : Object {
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T[] GetComponents<T>() => gameObject.components.OfType<T>().ToArray();
}

public class MonoBehaviour : Component {
    public bool enabled = true;
    internal bool started;

    public static void print(object message) => Debug.Log(message);
    public void Invoke(string methodName, float time) => Engine.Later(time, gameObject, () => Engine.Call(this, methodName));

    public void StartCoroutine(IEnumerator routine) {
        // Any yield but WaitForSeconds, null included, resumes after no delay, so a routine
        // started in Start or Update steps again that same frame; Unity waits for the next frame.
        if (routine.MoveNext())
            Engine.Later((routine.Current as WaitForSeconds)?.seconds ?? 0, gameObject, () => StartCoroutine(routine));
    }
}

public class Transform : Component {
    public Vector3 position;
    internal readonly List<Transform> children = new();

    public Transform GetChild(int index) => children[index];

    public void SetParent(Transform p) => p.children.Add(this);
}

// A sphere of radius 0.5.
public class Collider : Component { }

public class Rigidbody : Component {
    public Vector3 velocity;
}

// Looks along +z, 60 degrees high: the screen is 0.866 heights away.
public class Camera : Component {
    public Ray ScreenPointToRay(Vector3 p) =>
        new(transform.position, new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, Screen.height * 0.866f).normalized);
}

public class Texture2D : Object {
    public readonly int width, height;
    public Texture2D(int width, int height) => (this.width, this.height) = (width, height);
}

public class AudioClip : Object { }

public record WaitForSeconds(float seconds);

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z = 0) => (this.x, this.y, this.z) = (x, y, z);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    /// <summary>
    /// A zero vector gives NaN parts here; Unity returns the zero vector.
    /// </summary>
    public Vector3 normalized => this * (1 / (float)Math.Sqrt(Dot(this, this)));
    internal static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
}

public struct Quaternion {
    public static Quaternion identity;
}

public record struct Color(float r, float g, float b, float a);
public record struct Rect(float x, float y, float width, float height);
public record struct Ray(Vector3 origin, Vector3 direction);

public struct RaycastHit {
    public Vector3 point;
    public Collider collider;
    public Transform transform => collider.transform;
}

public static class Physics {
    public static bool Raycast(Ray ray, out RaycastHit hit) {
        hit = default;
        float nearest = float.MaxValue;
        foreach (var c in Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components.OfType<Collider>())) {
            var m = c.transform.position - ray.origin;
            float b = Vector3.Dot(m, ray.direction), d = b * b - Vector3.Dot(m, m) + 0.25f;
            // A ray starting inside a sphere hits it at distance 0 here; Unity's raycast misses
            // colliders that contain its origin.
            float t = Math.Max(0, b - (float)Math.Sqrt(d));
            if (d >= 0 && b + Math.Sqrt(d) >= 0 && t < nearest) {
                nearest = t;
                hit = new RaycastHit { point = ray.origin + ray.direction * t, collider = c };
            }
        }
        return hit.collider != null;
    }
}

public enum KeyCode { Alpha1, Alpha2, Alpha3, Alpha4, Alpha5 }

public static class Input {
    // Pressed or released this frame.
    public static readonly HashSet<object> down = new(), up = new();
    public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    public static bool GetMouseButtonDown(int button) => down.Contains(button);
    public static bool GetMouseButtonUp(int button) => up.Contains(button);
}

public static class Time {
    public static float deltaTime, time;
}

public static class Screen {
    /// <summary>
    /// Fixed size here; Unity reports the real window.
    /// </summary>
    public static int width = 1920, height = 1080;
}

public static class GUI {
    public static readonly List<Rect> drawn = new();
    public static void DrawTexture(Rect position, Texture2D image) => drawn.Add(position);
}

public static class Debug {
    public static void Log(object message) => Console.WriteLine(message);
    public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
}

public static class PlayerPrefs {
    static readonly Dictionary<string, int> ints = new();
    public static int GetInt(string key) => ints.GetValueOrDefault(key);
    public static void SetInt(string key, int value) => ints[key] = value;
}
