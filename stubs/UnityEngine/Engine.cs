// A stand-in for the Unity engine: only what the game's scripts and its host (example/) call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    public virtual string name { get; set; }
    /// <summary>
    /// Removal here is immediate, while Unity postpones destruction until after the current frame's
    /// updates.
    /// </summary>
    public static void Destroy(Object obj)
    {
        if (obj is Component component) component.gameObject.components.Remove(component);
        else GameObject.scene.Remove((GameObject)obj);
    }
    /// <summary>
    /// A component passed here fails the cast, whereas Unity keeps that component's GameObject.
    /// </summary>
    public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    /// <summary>
    /// No Awake is called on the copied scripts, unlike Unity. Copies are member-wise, so reference
    /// fields are shared with the prefab.
    /// </summary>
    public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
    {
        var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
        copy.transform.position = position;
        copy.transform.rotation = rotation;
        foreach (var component in original.components.Where(c => c is not Transform))
        {
            var clone = (Component)component.MemberwiseClone();
            clone.gameObject = copy;
            copy.components.Add(clone);
        }
        return copy;
    }
}

public class GameObject : Object
{
    public static readonly List<GameObject> scene = new();
    internal readonly List<Component> components = new();
    internal bool kept;
    public string tag = "Untagged";
    public Transform transform { get; }
    public GameObject(string name)
    {
        this.name = name;
        scene.Add(this);
        transform = AddComponent<Transform>();
    }
    public static GameObject Find(string name) => scene.Find(g => g.name == name);
    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        component.Call("Awake", null);
        return component;
    }
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// A method that no component defines is skipped silently, while Unity's default logs an error
    /// when a message has no receiver.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var component in components.Where(c => c.live).ToList()) component.Call(methodName, value);
    }
}

public class Component : Object
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public override string name { get => gameObject.name; set => gameObject.name = value; }
    public T GetComponent<T>() => gameObject.GetComponent<T>();
    internal bool live => GameObject.scene.Contains(gameObject) && gameObject.components.Contains(this);
    internal void Call(string methodName, object value)
    {
        var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class MonoBehaviour : Component
{
    static float now;
    static readonly List<(MonoBehaviour behaviour, float at, Action run)> timers = new();
    bool started;
    void At(float delay, Action run) => timers.Add((this, now + delay, run));
    public void InvokeRepeating(string methodName, float time, float repeatRate)
    {
        void Run()
        {
            Call(methodName, null);
            At(repeatRate, Run);
        }
        At(time, Run);
    }
    /// <summary>
    /// Only WaitForSeconds may be yielded. Null and other yield instructions, which Unity accepts,
    /// fail this cast.
    /// </summary>
    public void StartCoroutine(IEnumerator routine)
    {
        if (routine.MoveNext()) At(((WaitForSeconds)routine.Current).seconds, () => StartCoroutine(routine));
    }
    // For the host.
    public static void PlayFrame(float seconds)
    {
        now += seconds;
        Time.timeSinceLevelLoad += seconds;
        foreach (var behaviour in GameObject.scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
        {
            if (!behaviour.live) continue;
            if (!behaviour.started)
            {
                behaviour.started = true;
                behaviour.Call("Start", null);
            }
            behaviour.Call("Update", null);
        }
        foreach (var timer in timers.Where(t => t.at <= now).ToList())
        {
            timers.Remove(timer);
            if (timer.behaviour.live) timer.run();
        }
    }
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
}
public record struct Vector3(float x, float y, float z);
public record struct Quaternion(float x, float y, float z, float w)
{
    public static Quaternion identity => new(0, 0, 0, 1);
}

public static class Random
{
    static readonly System.Random random = new();
    public static float Range(float min, float max) => min + (max - min) * random.Next(16777217) / 16777216f;
    public static int Range(int min, int max) => random.Next(min, max);
}
public static class Mathf
{
    public static int FloorToInt(float f) => (int)Math.Floor(f);
}
public static class Time
{
    public static float timeSinceLevelLoad { get; internal set; }
}
public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}
public static class Application
{
    public static event Action quitting;
    public static void Quit() => quitting?.Invoke();
}
public static class Cursor
{
    public static bool visible = true;
    public static CursorLockMode lockState;
}
public enum CursorLockMode { None, Locked }

public class Collision
{
    public GameObject gameObject;
}
public class Rigidbody : Component
{
    public Vector3 velocity;
    public void AddForce(float x, float y, float z, ForceMode mode) => velocity = new(velocity.x + x, velocity.y + y, velocity.z + z);
}
public enum ForceMode { Impulse }

public class AudioClip : Object { }
// Stands for the speakers.
public class AudioSource : Component
{
    public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine($"(sound: {clip.name})");
}

public record WaitForSeconds(float seconds);
public class CanvasRenderer : Component
{
    float alpha = 1;
    public void SetAlpha(float alpha) => this.alpha = alpha;
    public float GetAlpha() => alpha;
}
public class ParticleSystem : Component { }
public class CanvasGroup : Component { }
