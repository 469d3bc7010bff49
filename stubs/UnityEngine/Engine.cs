// Stand-in for the Unity engine's player loop (not a Unity API, and not the engine): the scene's
// objects, the frame that the host runs, Invoke's timers, collisions and level loading. The host
// builds each level's scene through BuildLevel.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static readonly List<GameObject> objects = new List<GameObject>();
		public static Action<int> BuildLevel;

		const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
		static readonly List<(MonoBehaviour target, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
		static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		static double time;

		// One frame: Start for behaviours not yet started, Update, the Invokes that fall due (in
		// scaled time), OnGUI, then a level that LoadLevel asked for.
		public static void Frame(float seconds)
		{
			Time.frameCount++;
			Time.deltaTime = Time.smoothDeltaTime = seconds * Time.timeScale;
			time += Time.deltaTime;
			foreach (var behaviour in Live())
				if (started.Add(behaviour))
					Send(behaviour, "Start");
			foreach (var behaviour in Live())
				Send(behaviour, "Update");
			foreach (var call in invokes.Where(c => c.due <= time + 1e-4).OrderBy(c => c.due).ToList())
			{
				invokes.Remove(call);
				Send(call.target, call.method);
			}
			GUI.drawn.Clear();
			foreach (var behaviour in Live())
				Send(behaviour, "OnGUI");
			GUI.click = null;
			if (Application.pending >= 0)
				Load(Application.pending);
		}

		public static void Load(int level)
		{
			objects.Clear();
			invokes.Clear();
			started.Clear();
			Application.loadedLevel = level;
			Application.pending = -1;
			BuildLevel(level);
		}

		// OnCollisionEnter on the behaviours of the object that was hit; Collision.gameObject is
		// the other one.
		public static void Collide(GameObject hit, GameObject other)
		{
			foreach (var behaviour in hit.components.OfType<MonoBehaviour>().ToList())
				Send(behaviour, "OnCollisionEnter", new Collision { gameObject = other });
		}

		internal static void Invoke(MonoBehaviour target, string method, float delay)
		{
			invokes.Add((target, method, time + delay));
		}

		static List<MonoBehaviour> Live()
		{
			return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
		}

		static void Send(MonoBehaviour target, string method, params object[] args)
		{
			target.GetType().GetMethod(method, Any)?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
		}
	}

	public static class Time
	{
		public static float timeScale = 1, deltaTime, smoothDeltaTime;
		public static int frameCount;
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		internal static int pending = -1;

		// Takes effect at the end of the frame.
		public static void LoadLevel(int index)
		{
			pending = index;
		}
	}

	// Kept in memory for the program's run; ints and strings apart, a missing key reads 0 or "".
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		static readonly Dictionary<string, string> strings = new Dictionary<string, string>();

		public static void SetInt(string key, int value) { ints[key] = value; }
		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
		public static void SetString(string key, string value) { strings[key] = value; }
		public static string GetString(string key) { return strings.GetValueOrDefault(key, ""); }
	}

	// The host sets the player's input. A key is pressed for one frame, so it is down in that frame.
	public static class Input
	{
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static List<Touch> touches = new List<Touch>();
		public static Vector3 acceleration;

		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static int touchCount { get { return touches.Count; } }
		public static Touch GetTouch(int index) { return touches[index]; }
	}

	public enum KeyCode { Escape, Return, PageUp, PageDown, LeftShift, RightShift, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, B, E, I, R }

	public struct Touch
	{
		public Vector2 position;
	}

	public static class Screen
	{
		public static int width, height;
	}

	public static class Resources
	{
		// A texture from the Resources/ folder beside the program, its size read from the PNG header.
		public static Object Load(string path)
		{
			var file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!System.IO.File.Exists(file))
				return null;
			var png = System.IO.File.ReadAllBytes(file);
			return new Texture2D { name = path, width = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), height = System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20)) };
		}
	}
}
