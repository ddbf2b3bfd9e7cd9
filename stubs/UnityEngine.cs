// A plain stand-in for the Unity engine: only the members the scripts call.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public struct Vector3(float x, float y, float z)
{
    public float x = x, y = y, z = z;
    public static Vector3 forward => new(0, 0, 1);
    public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
    public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
    public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
    public static Vector3 Cross(Vector3 a, Vector3 b) => new(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
    public static Vector3 Reflect(Vector3 v, Vector3 n) => v + n * (-2 * Dot(v, n));
    public Vector3 normalized => this * (1 / MathF.Sqrt(Dot(this, this)));
    public override string ToString() => $"({x}, {y}, {z})";
}

public struct Quaternion
{
    Vector3 u; float w;
    public static Quaternion identity => new() { w = 1 };
    public static Quaternion FromToRotation(Vector3 from, Vector3 to)
    {
        from = from.normalized;
        Vector3 h = from + to.normalized;
        if (Vector3.Dot(h, h) < 1e-8f) // opposite: half a turn about an axis at right angles to from
            return new() { u = (from.x == 0 ? new Vector3(1, 0, 0) : new Vector3(-from.y - from.z, from.x, from.x)).normalized };
        h = h.normalized;
        return new() { u = Vector3.Cross(from, h), w = Vector3.Dot(from, h) };
    }
    public static Vector3 operator *(Quaternion q, Vector3 v)
    {
        Vector3 t = Vector3.Cross(q.u, v) * 2;
        return v + t * q.w + Vector3.Cross(q.u, t);
    }
}

public struct RaycastHit { public Vector3 point, normal; }

public class Object
{
    public string name;
    bool destroyed;
    public static implicit operator bool(Object o) => o?.destroyed == false;
    /// <summary>
    /// Copies only the name, tag, active flag and pose, without components. Unity clones every
    /// component and appends (Clone) to the name.
    /// </summary>
    public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
    {
        GameObject o = (GameObject)original, copy = new GameObject(o.name) { tag = o.tag, activeSelf = o.activeSelf };
        (copy.transform.position, copy.transform.rotation) = (position, rotation);
        return copy;
    }
    public static void Destroy(Object obj)
    {
        // Destruction takes effect at once, unlike Unity, which destroys at the end of the frame.
        obj.destroyed = true;
        if (obj is GameObject go && GameObject.scene.Remove(go))
            GameObject.scene.FindAll(c => c.transform.parent == go.transform).ForEach(Destroy);
    }
}

public class GameObject : Object
{
    internal static List<GameObject> scene = new();
    public Transform transform;
    public string tag = "Untagged";
    public bool activeSelf = true;

    public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); scene.Add(this); }
    public void SetActive(bool value) { activeSelf = value; }
    public T AddComponent<T>() where T : Component, new()
    {
        T c = new T { gameObject = this };
        if (c is Rigidbody body) rigidbody = body;
        typeof(T).GetMethod("Awake")?.Invoke(c, null);
        return c;
    }
    public Rigidbody rigidbody;
    /// <summary>
    /// Inactive objects are returned too, unlike Unity, which finds only active ones.
    /// </summary>
    public static GameObject[] FindGameObjectsWithTag(string tag) => scene.FindAll(g => g.tag == tag).ToArray();
}

public class Component : Object
{
    public GameObject gameObject;
    public Transform transform => gameObject.transform;
    public string tag => gameObject.tag;
}

public class MonoBehaviour : Component { }

public class Transform : Component
{
    public Vector3 position;
    public Quaternion rotation = Quaternion.identity;
    public Transform parent;
    public void Translate(Vector3 translation) { position += rotation * translation; }
}

/// <summary>
/// Only sums forces and ignores the position; Unity also applies torque from it.
/// </summary>
public class Rigidbody : Component { public Vector3 force; public void AddForceAtPosition(Vector3 force, Vector3 position) { this.force += force; } }

public class GUIText : Component { public string text; }
public class AudioClip : Object { }
public class AnimationClip : Object { }

public static class AudioSource { public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("Played " + clip?.name + " at " + position); } }

public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }

public static class Application
{
    public static int loadedLevel;
    public static void LoadLevel(int index) { loadedLevel = index; Console.WriteLine("Loaded level " + index); }
}

public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
