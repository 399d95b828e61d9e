// Stands in for the Unity engine, rendering nothing: what src/ calls, and the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	/// <summary>
	/// Unity's operator also gives false for a destroyed object that is still referenced, while
	/// this stub gives false only for null.
	/// </summary>
	public static implicit operator bool(Object o) => o != null;

	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
		=> new GameObject(original.name + "(Clone)") { transform = { position = position, rotation = rotation } };

	public static void Destroy(Object o)
	{
		// Unity delays destruction until after the current Update loop and can also destroy
		// components, while this stub removes a GameObject from the scene at once and ignores
		// anything else.
		GameObject.scene.Remove(o as GameObject);
	}
}

public class GameObject : Object
{
	public static List<GameObject> scene = new();
	internal static float time;
	public string name;
	public Transform transform = new();
	public GameObject gameObject => this;
	List<MonoBehaviour> scripts = new();

	public GameObject(string name)
	{
		this.name = name;
		scene.Add(this);
	}

	public static GameObject Find(string name) => scene.Find(o => o.name == name);

	public T AddComponent<T>() where T : MonoBehaviour, new()
	{
		scripts.Add(new T { gameObject = this });
		return (T)scripts[^1];
	}

	public void SendMessage(string methodName) => scripts.ForEach(script => script.Call(methodName));

	public static void Frame(float deltaTime, params KeyCode[] keys)
	{
		Time.deltaTime = deltaTime;
		time += deltaTime;
		Input.keys = keys;
		GUI.drawn.Clear();
		foreach (var o in scene.ToArray())
			foreach (var script in o.scripts.ToArray())
			{
				if (!script.started && (script.started = true))
					script.Call("Start");
				script.Call("Update");
				foreach (var wait in script.waits.ToArray())
					if (wait.at <= time && script.waits.Remove(wait))
						script.Resume(wait.routine);
				script.Call("OnGUI");
			}
	}
}

public class MonoBehaviour : Object
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
	internal bool started;
	internal List<(IEnumerator routine, float at)> waits = new();

	internal object Call(string methodName) => GetType().GetMethod(methodName,
		BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

	internal void Resume(IEnumerator routine)
	{
		if (routine.MoveNext())
			waits.Add((routine, GameObject.time + ((WaitForSeconds)routine.Current).seconds));
	}

	public void StartCoroutine(string methodName) => Resume((IEnumerator)Call(methodName));
}

public class Transform { public Vector3 position; public Quaternion rotation; }

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);

	public static float Distance(Vector3 a, Vector3 b)
	{
		var d = a - b;
		return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}

	public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
	{
		t = Mathf.Clamp01(t);
		return new(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
	}
}

public struct Quaternion { }
public record struct Color(float r, float g, float b, float a);
public record struct Rect(float x, float y, float width, float height);
public class Texture2D { }
public record WaitForSeconds(float seconds);
public enum KeyCode { A }
public static class Mathf { public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f); }
public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }
public static class Time { public static float deltaTime; }
public static class Screen { public static int width = 1920, height = 1080; }

public static class Input
{
	internal static KeyCode[] keys;
	public static bool GetKeyDown(KeyCode key) => Array.IndexOf(keys, key) >= 0;
}

public static class GUI
{
	public static Color color = new(1, 1, 1, 1);
	public static int depth;
	public static List<Color> drawn = new();

	public static void DrawTexture(Rect position, Texture2D image) => drawn.Add(color);
}
