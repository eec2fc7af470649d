// A plain stand-in for the Unity engine: the members that src/ calls, a scene and a frame loop.
using N = System.Numerics;

namespace UnityEngine;

public struct Vector3 {
    public float x, y, z;
    public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    internal N.Vector3 n => new(x, y, z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
}

public struct Quaternion {
    N.Quaternion q;
    const float rad = MathF.PI / 180;
    static Quaternion yxz(float x, float y, float z) => new() { q = N.Quaternion.CreateFromYawPitchRoll(y, x, z) };
    static float deg(float a) => (a / rad + 360) % 360;
    public static Quaternion Euler(Vector3 e) => yxz(e.x * rad, e.y * rad, e.z * rad);
    public static Quaternion LookRotation(Vector3 f) => yxz(-MathF.Asin(N.Vector3.Normalize(f.n).Y), MathF.Atan2(f.x, f.z), 0);
    public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new() { q = N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)) };
    public static Vector3 operator *(Quaternion r, Vector3 v) { var w = N.Vector3.Transform(v.n, r.q); return new(w.X, w.Y, w.Z); }
    public Vector3 eulerAngles { get {
        Vector3 f = this * new Vector3(0, 0, 1), r = this * new Vector3(1, 0, 0);
        float c = MathF.Sqrt(f.x * f.x + f.z * f.z);
        return new(deg(MathF.Atan2(-f.y, c)), deg(c < 1e-5f ? MathF.Atan2(-r.z, r.x) : MathF.Atan2(f.x, f.z)), deg(c < 1e-5f ? 0 : MathF.Atan2(r.y, (this * new Vector3(0, 1, 0)).y)));
    } }
}

public static class Time { public static float time, deltaTime; }

public class Component {
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public Rigidbody rigidbody => gameObject.get<Rigidbody>();
    public Collider collider => gameObject.get<Collider>();

    public static Component Instantiate(Component original, Vector3 position, Quaternion rotation) {
        var g = original.gameObject;
        var o = new GameObject(g.name + "(Clone)");
        foreach (var c in o.components = g.components.ConvertAll(c => (Component)c.MemberwiseClone())) c.gameObject = o;
        o.transform.position = position;
        o.transform.rotation = rotation;
        return o.components[g.components.IndexOf(original)];
    }
    public static void Destroy(GameObject obj, float t) => Engine.timers.Add((Time.time + t, () => Engine.objects.Remove(obj)));
}

public class Transform : Component {
    public Vector3 position;
    public Quaternion rotation;
    public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
}

public class Rigidbody : Component { public Vector3 velocity; }

public class Collider : Component {}

public class AudioClip {}

/// <summary>
/// The body is empty here, so no collision is ignored; in Unity this stops the two colliders from
/// colliding.
/// </summary>
public static class Physics { public static void IgnoreCollision(Collider a, Collider b) {} }

public class MonoBehaviour : Component {
    public void Invoke(string methodName, float time) => Engine.timers.Add((Time.time + time, () => call(methodName)));
    /// <summary>
    /// GetMethod with only a name finds public methods alone, so a private Update or invoked method
    /// is never called here, unlike Unity, which calls private ones too.
    /// </summary>
    internal void call(string method) => GetType().GetMethod(method)?.Invoke(this, null);
}

public class GameObject {
    public string name;
    internal List<Component> components = new();
    public GameObject(string name) { this.name = name; AddComponent<Transform>(); Engine.objects.Add(this); }
    public Transform transform => get<Transform>();
    internal T get<T>() => components.OfType<T>().FirstOrDefault();
    public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
    public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
}

public static class Engine {
    public static List<GameObject> objects = new();
    internal static List<(float at, Action run)> timers = new();
    public static void reset() { objects.Clear(); timers.Clear(); Time.time = 0; }
    public static void frame(float deltaTime) {
        Time.time += Time.deltaTime = deltaTime;
        foreach (var b in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()) b.call("Update");
        foreach (var due in timers.FindAll(p => p.at <= Time.time)) { timers.Remove(due); due.run(); }
    }
}
