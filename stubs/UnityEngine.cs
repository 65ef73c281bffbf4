// Stand-in for the Unity engine: the members the scripts call, a scene, Unity's frame loop and PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
    bool destroyed;
    public static implicit operator bool(Object o) => o != null && !o.destroyed;

    public static GameObject Instantiate(GameObject original)
    {
        // Unity copies the whole hierarchy and the original's Transform; here the copy gets a
        // fresh Transform at rotation zero, with no parent or children.
        var g = new GameObject { tag = original.tag };
        foreach (var c in original.components)
        {
            var copy = (Component)c.MemberwiseClone();
            copy.gameObject = g;
            g.components.Add(copy);
        }
        return g;
    }

    public static void Destroy(GameObject g)
    {
        // Unity destroys at the end of the frame, children included; here the object leaves the
        // scene at once and its children stay.
        g.destroyed = true;
        GameObject.scene.Remove(g);
    }
}

public class GameObject : Object
{
    public static List<GameObject> scene = new();
    public List<Component> components = new();
    public string tag;
    public bool activeSelf = true;
    public Transform transform = new();

    public GameObject()
    {
        scene.Add(this);
    }

    public void SetActive(bool value) => activeSelf = value;
    public T GetComponent<T>() where T : Component => components.Find(c => c is T) as T;

    public T AddComponent<T>() where T : Component, new()
    {
        var c = new T { gameObject = this };
        components.Add(c);
        return c;
    }

    public static GameObject[] FindGameObjectsWithTag(string tag) => scene.FindAll(g => g.activeSelf && g.tag == tag).ToArray();

    public void SendMessage(string methodName, object value = null)
    {
        // A message with no receiver passes silently here, whereas Unity logs an error by default.
        foreach (var c in components)
        {
            Call(c, methodName, value);
        }
    }

    internal static void Call(Component c, string methodName, object value = null)
    {
        var m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
    }
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
}

public class Transform : Component
{
    Transform parentTransform;
    float z; // local, in degrees
    float WorldZ => z + (parentTransform?.WorldZ ?? 0);

    public Vector3 eulerAngles
    {
        get => new(0, 0, (WorldZ % 360 + 360) % 360);
        set => z = value.z - (parentTransform?.WorldZ ?? 0);
    }

    // keeps the world rotation
    public Transform parent
    {
        get => parentTransform;
        set
        {
            var world = eulerAngles;
            parentTransform = value;
            eulerAngles = world;
        }
    }
}

public class MonoBehaviour : Component
{
    static List<(IEnumerator routine, float due)> routines = new();
    bool started;

    public static void print(object message) => Console.WriteLine(message);
    public void StartCoroutine(IEnumerator routine) => Resume(routine);

    static void Resume(IEnumerator routine)
    {
        if (routine.MoveNext())
        {
            routines.Add((routine, Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0)));
        }
    }

    // Unity's loop: one frame of the given length
    public static void Frame(float deltaTime)
    {
        Time.deltaTime = deltaTime;
        Time.time += deltaTime;
        var live = GameObject.scene.FindAll(g => g.activeSelf);
        foreach (var m in live.SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(m => !m.started).ToList())
        {
            m.started = true;
            GameObject.Call(m, "Start");
        }
        live.ForEach(g => g.SendMessage("Update"));
        // Routines keep running after their object is deactivated or destroyed, unlike Unity,
        // which stops them.
        foreach (var r in routines.FindAll(r => r.due <= Time.time))
        {
            routines.Remove(r);
            Resume(r.routine);
        }
    }
}

public static class Time
{
    public static float time, deltaTime;
}

public class WaitForSeconds(float seconds)
{
    public float seconds = seconds;
}

public struct Vector2(float x, float y)
{
    public float x = x, y = y;
    public static Vector2 up => new(0, 1);
    public static Vector2 operator *(Vector2 v, float f) => new(v.x * f, v.y * f);
    public static implicit operator Vector2(Vector3 v) => new(v.x, v.y);
}

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 operator *(Vector3 v, float f) => new(v.x * f, v.y * f, v.z * f);
}

public static class Random
{
    static System.Random random = new();

    public static Vector3 onUnitSphere
    {
        get
        {
            float z = random.NextSingle() * 2 - 1, a = random.NextSingle() * 2 * MathF.PI, r = MathF.Sqrt(1 - z * z);
            return new(r * MathF.Cos(a), r * MathF.Sin(a), z);
        }
    }
}

public enum RigidbodyType2D
{
    Dynamic,
    Kinematic
}

public class Rigidbody2D : Component
{
    public Vector2 velocity;
    public RigidbodyType2D bodyType;
    public float angularVelocity, angularDrag;

    // mass 1, pushed for one 0.02 s physics step
    public void AddForce(Vector2 force)
    {
        if (bodyType == RigidbodyType2D.Dynamic)
        {
            velocity = new(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
        }
    }
}

public class Collider2D : Component
{
    public bool isTrigger;
}

public class BoxCollider2D : Collider2D
{
}

public class Collision2D
{
    public GameObject gameObject;
}

public static class PlayerPrefs
{
    const string file = "playerprefs.txt";
    static Dictionary<string, int> values = File.Exists(file)
        ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new();

    public static int GetInt(string key, int defaultValue) => values.GetValueOrDefault(key, defaultValue);

    public static void SetInt(string key, int value)
    {
        values[key] = value;
        // Unity writes PlayerPrefs on quit or Save; this writes the file at every SetInt.
        File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
    }
}
