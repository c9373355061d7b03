// Stand-in for the Unity engine: what src/ and the example call; no physics step.
global using Quaternion = System.Numerics.Quaternion;
global using Vector3 = System.Numerics.Vector3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

// Vector3 and Quaternion are System.Numerics', with the members src/ calls.
public static class UnityMath
{
    extension(Vector3 v)
    {
        public float x => v.X;
        public float y => v.Y;
        public float z => v.Z;
        public float magnitude => v.Length();
    }

    extension(Quaternion)
    {
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.Transform(point, rotation);

        public static Quaternion LookRotation(Vector3 forward) =>
            Quaternion.CreateFromRotationMatrix(System.Numerics.Matrix4x4.CreateWorld(default, -forward, Vector3.UnitY));

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegrees)
        {
            float angle = 360 / MathF.PI * MathF.Acos(MathF.Min(MathF.Abs(Quaternion.Dot(from, to)), 1));
            return angle == 0 ? to : Quaternion.Slerp(from, to, MathF.Min(1, maxDegrees / angle));
        }
    }
}

public class Object
{
    internal float? destroyedAt;
    public string name { get; set; }

    public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
    {
        // The clone is active even when the original is not, and it gets none of the original's
        // children, unlike Unity, which keeps the active state and copies the whole hierarchy.
        var copy = new GameObject(original.gameObject.name);
        (copy.transform.position, copy.transform.rotation) = (position, rotation);
        foreach (var c in original.gameObject.components.Where(c => c is not Transform)) copy.AddComponent((Component)c.MemberwiseClone());
        return copy.GetComponent<T>();
    }

    /// <summary>
    /// Only a time is recorded: Frame removes a GameObject once Time.time reaches it, but a
    /// destroyed component stays on its object, unlike Unity, which removes the component.
    /// </summary>
    public static void Destroy(Object obj, float t) => obj.destroyedAt = Time.time + t;
    public static T[] FindObjectsOfType<T>() => Engine.Find<T>(g => g.activeSelf);
}

public class GameObject : Object
{
    internal List<Component> components = new();
    public Transform transform;
    public string tag = "Untagged";
    public int layer;
    public bool activeSelf { get; private set; } = true;

    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.scene.Add(this); }

    public void SetActive(bool value) => activeSelf = value;
    public T AddComponent<T>() where T : Component, new() => (T)AddComponent(new T());
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T GetComponentInParent<T>() => transform.GetComponentInParent<T>();
    public void SendMessage(string message, object value) => components.ToList().ForEach(c => Engine.Call(c, message, value));

    // As a scene file holds it: with its fields set.
    public Component AddComponent(Component c) { (c.gameObject = this).components.Add(c); Engine.Call(c, "Awake"); return c; }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    public T GetComponentInParent<T>() => GetComponent<T>() ?? (transform.parent is { } up ? up.GetComponentInParent<T>() : default);
    /// <summary>
    /// Inactive objects below this one are included, unlike Unity's GetComponentsInChildren without
    /// arguments, which skips them.
    /// </summary>
    public T[] GetComponentsInChildren<T>() => Engine.Find<T>(g => Below(g.transform));
    bool Below(Transform t) => t == transform || t.parent != null && Below(t.parent);
}

public class MonoBehaviour : Component { internal bool started; }

public class Transform : Component
{
    Vector3 localPosition;
    Quaternion localRotation = Quaternion.Identity;
    Vector3 origin => parent?.position ?? default;
    Quaternion turn => parent?.rotation ?? Quaternion.Identity;
    public Vector3 position { get => origin + turn * localPosition; set => localPosition = Quaternion.Inverse(turn) * (value - origin); }
    public Quaternion rotation { get => turn * localRotation; set => localRotation = Quaternion.Inverse(turn) * value; }
    public Vector3 forward => rotation * Vector3.UnitZ;

    public Transform parent { get; set { var (p, r) = (position, rotation); field = value; (position, rotation) = (p, r); } }
    public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    public void Rotate(float x, float y, float z) => rotation *= Quaternion.CreateFromYawPitchRoll(y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180);
}

public class Rigidbody : Component
{
    public bool useGravity = true;
    public Vector3 velocity;
    /// <summary>
    /// The force is added to velocity as it stands, with no mass or time step, unlike Unity's
    /// default ForceMode.Force, which scales it by the step over mass.
    /// </summary>
    public void AddForce(Vector3 force) => velocity += force;
}

public class Collider : Component { }
public class SphereCollider : Collider { }
public class CharacterController : Collider { }
public class Collision { public Vector3 relativeVelocity; }
public class AudioClip : Object { }
public enum KeyCode { G }

public class AudioSource : Component
{
    public List<AudioClip> played = new();
    public void PlayOneShot(AudioClip clip, float volume) { played.Add(clip); Debug.Log($"sound: {clip.name}"); }
}

public static class Physics
{
    public static List<(Collider, Collider)> ignored = new();
    public static void IgnoreCollision(Collider a, Collider b) => ignored.Add((a, b));
}

public static class Random
{
    public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
    public static Quaternion rotation => Quaternion.Normalize(new(Range(-1, 1), Range(-1, 1), Range(-1, 1), Range(-1, 1)));
}

public static class Time { public static float deltaTime = 0.02f, time; }

public static class Input { public static bool GetMouseButtonDown(int button) => button == 0 && Engine.click; }
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

public static class Engine
{
    internal static List<GameObject> scene = new();
    internal static bool click;
    internal static T[] Find<T>(Func<GameObject, bool> where) => scene.Where(where).SelectMany(g => g.components.OfType<T>()).ToArray();

    public static void Reset() => (scene, Physics.ignored, SceneManagement.SceneManager.loadedScene) = (new(), new(), null);

    public static void Frame(bool click = false)
    {
        Engine.click = click;
        foreach (var m in Object.FindObjectsOfType<MonoBehaviour>())
        {
            if (!m.started) Call(m, "Start");
            m.started = true;
            Call(m, "Update");
        }
        Time.time += Time.deltaTime;
        scene.RemoveAll(g => g.destroyedAt <= Time.time);
    }

    // By name, as Unity does, and private ones of a base class too.
    internal static void Call(Component c, string message, params object[] args)
    {
        var flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        for (var type = c.GetType(); type != null; type = type.BaseType)
            if (type.GetMethod(message, flags) is MethodInfo method) { method.Invoke(c, args); return; }
    }
}
