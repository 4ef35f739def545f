// A stand-in for the Unity engine's UnityEngine, not the engine: only the members the game's scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Component
{
    public GameObject gameObject { get; internal set; }
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() => gameObject.GetComponent<T>();
}

public class MonoBehaviour : Component { }

public class GameObject
{
    public static readonly List<GameObject> scene = new();
    readonly List<Component> components = new();
    public string tag;
    public bool activeSelf = true;
    public Transform transform { get; }
    public GameObject gameObject => this;

    public GameObject()
    {
        transform = AddComponent<Transform>();
        scene.Add(this);
    }

    public T AddComponent<T>() where T : Component, new()
    {
        var component = new T { gameObject = this };
        components.Add(component);
        return component;
    }

    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    public T[] GetComponentsInChildren<T>() =>
        components.OfType<T>().Concat(transform.children.SelectMany(c => c.gameObject.GetComponentsInChildren<T>())).ToArray();
    public void SetActive(bool value) => activeSelf = value;
    public bool CompareTag(string tag) => this.tag == tag;
    /// <summary>
    /// An undefined tag gives an empty array here, while Unity throws.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.activeSelf && o.tag == tag).ToArray();

    /// <summary>
    /// A method no script has is skipped silently here, while Unity by default logs an error when
    /// nothing receives the message.
    /// </summary>
    public void SendMessage(string methodName, object value = null)
    {
        foreach (var script in components.OfType<MonoBehaviour>())
        {
            var method = script.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(script, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }
}

public class Transform : Component
{
    internal readonly List<Transform> children = new();
    // Parents stay at the origin.
    public Vector3 position, localScale = new(1, 1, 1);
    public ref Vector3 localPosition => ref position;
    // The turn so far, in degrees on each axis.
    public Vector3 eulerAngles;

    public void SetParent(Transform parent) => parent.children.Add(this);
    public void Rotate(Vector3 eulers) => eulerAngles += eulers;
}

public record struct Vector3(float x, float y, float z)
{
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1;
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
}

public record struct Color(float r, float g, float b, float a)
{
    public static Color red => new(1, 0, 0, 1);
    public static Color green => new(0, 1, 0, 1);
    public static Color blue => new(0, 0, 1, 1);
    public static implicit operator Color32(Color c) => new((byte)(c.r * 255), (byte)(c.g * 255), (byte)(c.b * 255), (byte)(c.a * 255));
}

public record struct Color32(byte r, byte g, byte b, byte a)
{
    public static implicit operator Color(Color32 c) => new(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
}

public class Rigidbody : Component
{
    Vector3 velocity;

    // Mass 1, no friction.
    public void AddForce(Vector3 force)
    {
        // The force moves the body at once here, while Unity applies it at the next physics step.
        velocity += force * Time.deltaTime;
        transform.position += velocity * Time.deltaTime;
    }
}

public class Mesh { public string name; }
public class MeshFilter : Component { public Mesh mesh; }
public class Material { public Color color = new(1, 1, 1, 1); }
public class MeshRenderer : Component { public Material material = new(); }
public class Collider : Component { }
public class SerializeField : Attribute { }

public static class Input
{
    // No keyboard: the host sets the axes.
    public static readonly Dictionary<string, float> axes = new();
    public static float GetAxis(string name) => axes.GetValueOrDefault(name);
}

public static class Random
{
    static readonly System.Random random = new();
    public static int Range(int min, int max) => random.Next(min, max);
}

/// <summary>
/// Fixed here, while Unity measures each frame's actual duration.
/// </summary>
public static class Time { public static float deltaTime = 0.02f; }

public static class Application
{
    public static bool isPlaying = true;
    public static void Quit() => isPlaying = false;
}
