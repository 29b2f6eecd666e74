// A plain stand-in for the Unity engine: what src/ and the start call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine;

public static class Engine
{
    public static List<GameObject> objects = new();

    public static void Frame()
    {
        if (SceneManager.loading != null)
        {
            objects.Clear();
            SceneManager.loading();
            objects.ForEach(g => g.SendMessage("Awake"));
            SceneManager.loading = null;
        }
        foreach (var gameObject in objects.ToArray())
            gameObject.SendMessage("Update");
        var colliders = Object.FindObjectsOfType<Collider>();
        foreach (var a in colliders)
            foreach (var b in colliders)
            {
                // Any two colliders within distance 1 of each other's positions count as touching,
                // whatever their shape. Unity also needs a Rigidbody and a trigger collider before
                // it sends trigger messages.
                var near = a != b && Vector3.Distance(a.transform.position, b.transform.position) < 1;
                if (near ? a.touching.Add(b) : a.touching.Remove(b))
                    a.gameObject.SendMessage(near ? "OnTriggerEnter" : "OnTriggerExit", b);
            }
        Input.pressed.Clear();
    }
}

public class Object
{
    public static T FindObjectOfType<T>() => FindObjectsOfType<T>().FirstOrDefault();
    /// <summary>
    /// Includes components of inactive objects, which Unity's FindObjectsOfType skips by default.
    /// </summary>
    public static T[] FindObjectsOfType<T>() => Engine.objects.SelectMany(g => g.components).OfType<T>().ToArray();
}

public class GameObject : Object
{
    public string tag;
    public Transform transform;
    public bool activeSelf = true;
    public List<Component> components = new();

    public GameObject()
    {
        transform = AddComponent<Transform>();
        Engine.objects.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public void SetActive(bool value) => activeSelf = value;

    public void SendMessage(string message, params object[] args)
    {
        foreach (var component in components.ToArray())
            component.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(component, args);
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component
{
}

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation;
}

public class Collider : Component
{
    public HashSet<Collider> touching = new();
}

public class Animator : Component
{
    // The clip of this bool ends five frames on by sending clipEvent.
    public static string clip, clipEvent;
    Dictionary<string, float> parameters = new();
    int frames;

    public void SetBool(string name, bool value) => SetFloat(name, value ? 1 : 0);
    public bool GetBool(string name) => parameters.GetValueOrDefault(name) != 0;
    public void SetFloat(string name, float value) => parameters[name] = value;

    void Update()
    {
        frames = GetBool(clip) ? frames + 1 : 0;
        if (frames > 5)
        {
            frames = 0;
            gameObject.SendMessage(clipEvent);
        }
    }
}

// Top-down: screen x, y are world x, z; the floor is y = 0.
public class Camera : Component
{
    public static Camera main => FindObjectOfType<Camera>();
    public Ray ScreenPointToRay(Vector3 point) => new Ray { origin = transform.position + new Vector3(point.x, 0, point.y) };
}

public struct Ray
{
    public Vector3 origin;
}

public struct RaycastHit
{
    public Vector3 point;
}

public static class Physics
{
    /// <summary>
    /// Hits the floor below any ray whose origin is above y = 0 and ignores colliders, unlike
    /// Unity, which reports only a collider the ray meets.
    /// </summary>
    public static bool Raycast(Ray ray, out RaycastHit hit)
    {
        hit = new RaycastHit { point = new Vector3(ray.origin.x, 0, ray.origin.z) };
        return ray.origin.y > 0;
    }
}

public struct Vector3
{
    public float x, y, z;
    public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
    public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
    public Vector3 normalized => magnitude > 0 ? this * (1 / magnitude) : this;
    public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
    public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
}

public struct Quaternion
{
    public Vector3 eulerAngles;
    public static Quaternion LookRotation(Vector3 forward) => new Quaternion { eulerAngles = new Vector3(0, (MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI + 360) % 360, 0) };
}

public static class Time
{
    /// <summary>
    /// Fixed at 0.1 s here; in Unity it is the measured time of the last frame.
    /// </summary>
    public static float deltaTime = 0.1f;
}

public static class Random
{
    /// <summary>
    /// Excludes max, while Unity's float Range includes it.
    /// </summary>
    public static float Range(float min, float max) => min + (max - min) * System.Random.Shared.NextSingle();
}

public static class Input
{
    public static HashSet<object> pressed = new();
    public static Dictionary<string, float> axes = new();
    public static Vector3 mousePosition;
    public static bool GetMouseButtonDown(int button) => pressed.Contains(button);
    public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
    public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
}

public enum KeyCode
{
    F5
}

// A line a value set; the last counts.
public static class PlayerPrefs
{
    const string file = "PlayerPrefs.txt";
    static string[] Find(string key) => File.Exists(file) ? File.ReadLines(file).Select(line => line.Split(' ')).LastOrDefault(p => p[0] == key) : null;
    public static void SetFloat(string key, float value) => File.AppendAllText(file, key + " " + value + "\n");
    /// <summary>
    /// A key that was never set throws here, where Unity returns 0.
    /// </summary>
    public static float GetFloat(string key) => float.Parse(Find(key)[1]);
    public static bool HasKey(string key) => Find(key) != null;
}

public static class Debug
{
    public static void Log(object message) => Console.WriteLine(message);
}

public class TextAreaAttribute : Attribute
{
}
