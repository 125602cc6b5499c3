// A stand-in for the Unity engine's scripting API (Unity 4): only the members that the game's
// scripts and their host call. No physics and no drawing; the host says what meets what.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public override string ToString() { return "(" + x + ", " + y + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
	}

	public class GameObject
	{
		public string name;
		public List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component component in components)
			{
				if (component is T) return (T)component;
			}
			return null;
		}

		// Calls the named method, private or not, on each component that has one, with the value
		// or with none where it takes none; hands back the IEnumerator of a coroutine method.
		public IEnumerator SendMessage(string methodName, object value = null)
		{
			IEnumerator routine = null;
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (method == null) continue;
				object result = method.Invoke(component, method.GetParameters().Length == 0 ? null : new object[] { value });
				if (result is IEnumerator) routine = (IEnumerator)result;
			}
			return routine;
		}
	}

	public class Component
	{
		public GameObject gameObject;
		public string name { get { return gameObject.name; } }
		public Transform transform { get { return gameObject.GetComponent<Transform>(); } }
		public Rigidbody2D rigidbody2D { get { return gameObject.GetComponent<Rigidbody2D>(); } }
		public GUIText guiText { get { return gameObject.GetComponent<GUIText>(); } }
		public AudioSource audio { get { return gameObject.GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return gameObject.GetComponent<Renderer>(); } }
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component { public Vector3 position; }

	public class Rigidbody2D : Component { public Vector2 velocity; }

	public class Collider2D : Component { public bool isTrigger; }

	public class BoxCollider2D : Collider2D { public Vector2 size; }

	public class Collision2D
	{
		public GameObject gameObject;
		public Collider2D collider;
		public Collision2D(GameObject other) { gameObject = other; collider = other.GetComponent<Collider2D>(); }
	}

	public class GUIText : Component
	{
		public string text;
		public int fontSize;
	}

	public class Renderer : Component { public bool enabled = true; }

	public class AudioClip { public string name; }

	public class AudioSource : Component
	{
		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Debug.Log(name + " plays " + clip.name + " at volume " + volumeScale);
		}
	}

	// An orthographic camera: orthographicSize is half the view's height, centred on its position.
	public class Camera : Component
	{
		/// <summary>
		/// A plain settable field here, unlike Unity, where Camera.main is a read-only lookup of
		/// the camera tagged MainCamera.
		/// </summary>
		public static Camera main;
		public float orthographicSize = 5;

		public Vector3 ScreenToWorldPoint(Vector3 point)
		{
			float halfWidth = orthographicSize * Screen.width / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3(centre.x + (point.x / Screen.width * 2 - 1) * halfWidth,
				centre.y + (point.y / Screen.height * 2 - 1) * orthographicSize, centre.z + point.z);
		}
	}

	public struct Touch { public Vector2 position; }

	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1000 by 500 pixels here, unlike Unity, which reports the real screen's size.
		/// </summary>
		public static int width = 1000, height = 500;
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform;
		// The level last asked for; the host loads it at the end of the frame.
		public static string loadedLevelName;
		public static void LoadLevel(string name) { loadedLevelName = name; }
	}

	public static class PlayerPrefs
	{
		/// <summary>
		/// Values stay in memory for this process only, unlike Unity, which keeps PlayerPrefs
		/// between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) { return ints.ContainsKey(key) ? ints[key] : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time
	{
		public static float timeScale = 1;
	}

	public static class Random
	{
		static System.Random generator = new System.Random();
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	public class WaitForSeconds
	{
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
