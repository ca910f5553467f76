// Stand-in for the Unity engine: only the members that the game's scripts call, done plainly, and the
// engine's frame loop (Engine.Frame), which the host drives. Nothing is drawn and no sound is played.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public static implicit operator Vector2(Vector3 v) { return new Vector2 { x = v.x, y = v.y }; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float f) { return new Vector3(a.x * f, a.y * f, a.z * f); }
		public override string ToString() { return string.Format("({0:0.##}, {1:0.##}, {2:0.##})", x, y, z); }
	}

	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { eulerAngles = new Vector3(x, y, z) }; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
	}

	public struct Color
	{
		public float a;
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Clamp(float value, float min, float max) { return Math.Min(Math.Max(value, min), max); }
		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0f, 1f); }
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width, height, sleepTimeout;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	public static class PlayerPrefs
	{
		public static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static void SetInt(string key, int value) { ints[key] = value; }
		/// <summary>
		/// Kept only in memory for the process, unlike Unity, which saves PlayerPrefs to disk.
		/// </summary>
		public static int GetInt(string key) { int value; ints.TryGetValue(key, out value); return value; }
	}

	// Set by the host; mousePosition is in pixels from the bottom-left.
	public static class Input
	{
		public static bool mouseDown;
		public static Vector3 mousePosition, acceleration;
		public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }
	}

	public static class Application
	{
		public static Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string openedURL, levelAsked;
		public static bool quit;

		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); openedURL = url; }
		public static void Quit() { Console.WriteLine("Quit"); quit = true; }

		public static void LoadLevel(string name)
		{
			levelAsked = name;
			if (!levels.ContainsKey(name))
			{
				Debug.Log("Level '" + name + "' is not in the build, so it can't be loaded");
				return;
			}
			// The level loads at once inside this call, while Unity completes LoadLevel at the end
			// of the current frame.
			foreach (GameObject o in Engine.objects.ToArray()) o.SendMessage("OnDestroy");
			Engine.objects.Clear();
			levels[name]();
		}
	}

	public class Object
	{
		public string name;
		public static T FindObjectOfType<T>() { return Engine.Components<T>(Engine.objects.Where(o => o.activeInHierarchy)).FirstOrDefault(); }
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { activeSelf = value; }
		public T AddComponent<T>() where T : Component, new() { T c = new T(); c.gameObject = this; components.Add(c); return c; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		/// <summary>
		/// Components without the method are skipped silently, while Unity's default option logs an
		/// error when no one receives the message.
		/// </summary>
		public void SendMessage(string methodName) { foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToArray()) Engine.Call(b, methodName); }
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		/// <summary>
		/// Includes inactive objects, unlike Unity's default, which skips them.
		/// </summary>
		public T[] GetComponentsInChildren<T>() { return Engine.Components<T>(Engine.objects.Where(o => o.transform.IsUnder(transform))).ToArray(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion rotation;

		public Vector3 position
		{
			// Adds only the parent's position and ignores its rotation and scale, which Unity
			// applies.
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}

		/// <summary>
		/// Adds to stored Euler angles without wrapping, while Unity composes quaternions and
		/// reports angles from 0 to 360.
		/// </summary>
		public void Rotate(float x, float y, float z) { rotation.eulerAngles += new Vector3(x, y, z); }

		internal bool IsUnder(Transform root)
		{
			for (Transform t = this; t != null; t = t.parent) if (t == root) return true;
			return false;
		}
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Color color = new Color { a = 1f };

		// The position is a fraction of the screen; the inset is in pixels from there.
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("AudioSource plays " + clip.name + " at volume " + AudioListener.volume); }
	}

	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();

		public static void Frame()
		{
			IEnumerable<GameObject> active = objects.Where(o => o.activeInHierarchy).ToArray();
			MonoBehaviour[] running = Components<MonoBehaviour>(active).Where(b => b.enabled).ToArray();
			// Awake runs here, at a frame and only for enabled scripts. Unity calls Awake when an
			// active object is created or loaded, even for a disabled script.
			foreach (MonoBehaviour b in running.Where(b => !b.awoken)) { b.awoken = true; Call(b, "Awake"); }
			foreach (MonoBehaviour b in running.Where(b => !b.started)) { b.started = true; Call(b, "Start"); }
			foreach (MonoBehaviour b in running) Call(b, "FixedUpdate");
			// Velocity is integrated with no gravity or collisions, though Unity's Rigidbody uses
			// gravity by default.
			foreach (Rigidbody r in Components<Rigidbody>(active)) r.position += r.velocity * Time.deltaTime;
			foreach (MonoBehaviour b in running) Call(b, "Update");
		}

		internal static IEnumerable<T> Components<T>(IEnumerable<GameObject> from) { return from.SelectMany(o => o.components).OfType<T>(); }

		internal static void Call(object target, string method)
		{
			MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(target, null);
		}
	}
}
