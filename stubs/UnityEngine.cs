// A plain stand-in for the Unity engine, not Unity: only what the scripts call, and what Unity does for them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public struct Vector3 {
	public float x, y, z;
	public static Vector3 zero;

	public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

	public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

	public static float Distance(Vector3 a, Vector3 b)
	{
		return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
	}

	public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
}

public struct Quaternion {
	public static Quaternion identity;
}

public class Object {
	static int next;
	int id = ++next;

	public int GetInstanceID() { return id; }

	/// <summary>
	/// Unlike Unity, which calls Awake on the copy's scripts as it instantiates, this stub calls
	/// nothing on the copy, and it adds the copy to Physics.scene.
	/// </summary>
	public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
	{
		var copy = new GameObject();
		copy.tag = ((GameObject)original).tag;
		foreach (var component in ((GameObject)original).components)
		{
			var clone = (Component)component.MemberwiseClone();
			clone.id = ++next;
			clone.gameObject = copy;
			copy.components.Add(clone);
		}
		copy.transform.position = position;
		Physics.scene.Add(copy);
		return copy;
	}
}

public class GameObject : Object {
	public string tag;
	public Transform transform = new Transform();
	internal List<Component> components = new List<Component>();

	public bool CompareTag(string tag) { return this.tag == tag; }

	public T AddComponent<T>() where T : Component, new()
	{
		var component = new T();
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

	// Calls the method of that name, private or public, on each component that has one.
	public void SendMessage(string methodName, object value = null)
	{
		foreach (var component in components)
		{
			var method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
		}
	}
}

public class Component : Object {
	public GameObject gameObject;
	public Transform transform
	{
		get{ return gameObject.transform; }
	}

	public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
}

public class MonoBehaviour : Component {
}

public class Transform {
	public Vector3 position;
}

public class Rigidbody : Component {
	public Vector3 velocity;
}

public class LineRenderer : Component {
	public Vector3[] vertices = new Vector3[0];

	public void SetVertexCount(int count) { Array.Resize(ref vertices, count); }

	public void SetPosition(int index, Vector3 position) { vertices[index] = position; }
}

public class Collider : Component {
}

public class SphereCollider : Collider {
	public float radius;
}

public static class Random {
	static System.Random random = new System.Random();

	public static int Range(int min, int max) { return random.Next(min, max); }

	public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
}

public static class Debug {
	public static void Log(object message) { Console.WriteLine(message); }
}

public static class Physics {
	public static List<GameObject> scene = new List<GameObject>();
	static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

	// Moves each rigidbody, then sends the triggers of each two overlapping spheres.
	public static void Simulate(float step)
	{
		foreach (var body in scene.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
		{
			var v = body.velocity;
			body.transform.position = body.transform.position + new Vector3(v.x * step, v.y * step, v.z * step);
		}
		var spheres = scene.Select(o => o.GetComponent<SphereCollider>()).Where(s => s != null).ToList();
		for (int i = 0; i < spheres.Count; i++)
		{
			for (int j = i + 1; j < spheres.Count; j++)
			{
				var a = spheres[i];
				var b = spheres[j];
				var meet = Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius;
				var met = meet ? !touching.Add((a, b)) : touching.Remove((a, b));
				if (meet || met)
				{
					var message = !meet ? "OnTriggerExit" : met ? "OnTriggerStay" : "OnTriggerEnter";
					a.gameObject.SendMessage(message, b);
					b.gameObject.SendMessage(message, a);
				}
			}
		}
	}
}
