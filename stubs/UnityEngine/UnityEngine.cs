// Stands in for the Unity engine: the members the game's scripts call, doing the real work.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 forward => new(0, 0, 1);
    /// <summary>
    /// An index outside 0 to 2 gives z in this stub, unlike Unity, which throws
    /// IndexOutOfRangeException.
    /// </summary>
    public float this[int i] => i == 0 ? x : i == 1 ? y : z;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}

public class GameObject
{
    public string name, tag = "Untagged";
    public Transform transform;
    public bool activeSelf = true;
    internal List<Component> components = new();

    public GameObject(string name)
    {
        this.name = name;
        Engine.objects.Add(this);
        transform = AddComponent<Transform>();
    }

    public void SetActive(bool value) => activeSelf = value;

    public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }
}

public class Component
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string name => gameObject.name;
    public string tag => gameObject.tag;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    public void SendMessage(string methodName, SendMessageOptions options) => Engine.Send(gameObject, methodName);
}

public enum SendMessageOptions { DontRequireReceiver }

public class Behaviour : Component
{
    public bool enabled = true;
}

public class MonoBehaviour : Behaviour
{
    internal bool started;
    public void StartCoroutine(IEnumerator routine) => Engine.Step(routine);
}

public class WaitForSeconds(float seconds)
{
    public float seconds = seconds;
}

public class Transform : Component
{
    public Vector3 position, eulerAngles;
    public Vector3 forward => TransformDirection(Vector3.forward);

    public Vector3 TransformDirection(Vector3 d)
    {
        float x = eulerAngles.x * MathF.PI / 180, y = eulerAngles.y * MathF.PI / 180;
        float dy = d.y * MathF.Cos(x) - d.z * MathF.Sin(x), dz = d.y * MathF.Sin(x) + d.z * MathF.Cos(x);
        return new(d.x * MathF.Cos(y) + dz * MathF.Sin(y), dy, dz * MathF.Cos(y) - d.x * MathF.Sin(y));
    }

    public void Rotate(float x, float y, float z) => eulerAngles += new Vector3(x, y, z);

    public void LookAt(Transform target)
    {
        var d = target.position + position * -1;
        eulerAngles = new Vector3(MathF.Atan2(-d.y, MathF.Sqrt(d.x * d.x + d.z * d.z)), MathF.Atan2(d.x, d.z), 0) * (180 / MathF.PI);
    }
}

public class Collider : Behaviour
{
    public bool isTrigger;
    public Vector3 size = new(1, 1, 1);
    internal float Min(int i) => transform.position[i] - size[i] / 2;
    internal float Max(int i) => transform.position[i] + size[i] / 2;
}

public class BoxCollider : Collider { }

public struct RaycastHit
{
    public Transform transform;
    public float distance;
}

public static class Physics
{
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
    {
        hit = new() { distance = float.MaxValue };
        foreach (var c in Engine.Live<Collider>())
        {
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                float a = (c.Min(i) - origin[i]) / direction[i], b = (c.Max(i) - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            if (0 < near && near <= far && near < hit.distance)
                hit = new() { transform = c.transform, distance = near };
        }
        return hit.transform != null;
    }
}

public class Animator : Behaviour
{
    public string state;
    /// <summary>
    /// This stub only records the state name and ignores layer and normalizedTime, while Unity's
    /// Animator actually plays the state from its controller.
    /// </summary>
    public void Play(string stateName) => state = stateName;
    public void Play(string stateName, int layer, float normalizedTime) => state = stateName;
}

public class AudioSource : Behaviour
{
    public bool isPlaying;
    /// <summary>
    /// isPlaying is set and never cleared in this stub, whereas Unity's AudioSource reports false
    /// again once the clip has ended.
    /// </summary>
    public void Play() => isPlaying = true;
}

public class Camera : Behaviour { }

public enum KeyCode { Escape }

public static class Input
{
    public static bool fire1, escape;
    /// <summary>
    /// Any button name other than Fire1 gives false here, unlike Unity, which throws for a button
    /// that is not set up in the Input Manager.
    /// </summary>
    public static bool GetButtonDown(string buttonName) => buttonName == "Fire1" && fire1;
    public static bool GetKey(KeyCode key) => key == KeyCode.Escape && escape;
}

public static class Application
{
    public static bool hasQuit;
    public static void Quit() => hasQuit = true;
}

public static class Time
{
    /// <summary>
    /// deltaTime stays at 0.02 and is not scaled by timeScale in this stub, unlike Unity, where it
    /// varies per frame and is multiplied by timeScale.
    /// </summary>
    public static float timeScale = 1, deltaTime = 0.02f;
    public static int frameCount;
    public static float time => frameCount * deltaTime;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public static class Engine
{
    public static List<GameObject> objects = new();
    static Dictionary<IEnumerator, float> routines = new();
    static HashSet<(Collider, Collider)> touching = new();
    public static Action<int> build;
    public static int scene, pending = -1;

    public static void Load(int index)
    {
        objects.Clear();
        routines.Clear();
        scene = index;
        pending = -1;
        build(index);
    }

    public static void Frame()
    {
        Time.frameCount++;
        var live = Live<MonoBehaviour>();
        foreach (var m in live.Where(m => !m.started))
        {
            m.started = true;
            Call(m, "Start");
        }
        foreach (var m in live.Where(m => m.enabled && m.gameObject.activeSelf))
            Call(m, "Update");
        var now = new HashSet<(Collider, Collider)>();
        var colliders = Live<Collider>();
        foreach (var a in colliders)
            foreach (var b in colliders.Where(b => b != a && (a.isTrigger || b.isTrigger)))
                if (Enumerable.Range(0, 3).All(i => a.Min(i) < b.Max(i) && b.Min(i) < a.Max(i)) && now.Add((a, b)) && !touching.Contains((a, b)))
                    Send(a.gameObject, "OnTriggerEnter", b);
        touching = now;
        foreach (var r in routines.Where(r => r.Value <= Time.time + 0.001f).ToList())
            Step(r.Key);
        Input.fire1 = false;
        if (pending >= 0)
            Load(pending);
    }

    internal static List<T> Live<T>() where T : Behaviour => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).Where(b => b.enabled).ToList();

    internal static void Step(IEnumerator routine)
    {
        routines.Remove(routine);
        if (routine.MoveNext())
            routines[routine] = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
    }

    internal static void Send(GameObject o, string method, params object[] args)
    {
        foreach (var m in o.components.OfType<MonoBehaviour>().ToList())
            Call(m, method, args);
    }

    static void Call(MonoBehaviour m, string method, params object[] args) => m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, args);
}
