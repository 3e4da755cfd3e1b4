// Stand-in for Unity: time, levels, touch input, the legacy GUI, PlayerPrefs, and the player loop that
// the start program (example/) and the tests drive through Engine.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float timeSinceLevelLoad { get; internal set; }
		public static float realtimeSinceStartup { get; internal set; }
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }

		/// <summary>The level is loaded at the end of the frame.</summary>
		public static void LoadLevel(int index) { Engine.next = index; }

		public static AsyncOperation LoadLevelAsync(int index)
		{
			LoadLevel(index);
			return new AsyncOperation();
		}

		public static void Quit() { Engine.quit = true; }
	}

	public struct Touch
	{
		public Vector2 position;
		public int tapCount;
		internal bool began;
	}

	public static class Input
	{
		public static int touchCount { get { return Engine.touches.Count; } }
		public static Touch GetTouch(int index) { return Engine.touches[index]; }
	}

	/// <summary>Kept in a plain text file in the working directory, a key=value line each.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, string> prefs;

		static Dictionary<string, string> All()
		{
			if (prefs == null)
			{
				prefs = new Dictionary<string, string>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						int i = line.IndexOf('=');
						prefs[line.Substring(0, i)] = line.Substring(i + 1);
					}
			}
			return prefs;
		}

		static void Set(string key, string value)
		{
			All()[key] = value;
			File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
		}

		public static bool HasKey(string key) { return All().ContainsKey(key); }
		public static string GetString(string key) { return HasKey(key) ? prefs[key] : ""; }
		public static void SetString(string key, string value) { Set(key, value); }
		public static float GetFloat(string key) { return HasKey(key) ? float.Parse(prefs[key], CultureInfo.InvariantCulture) : 0; }
		public static void SetFloat(string key, float value) { Set(key, value.ToString("R", CultureInfo.InvariantCulture)); }

		public static void DeleteAll()
		{
			All().Clear();
			File.Delete(file);
		}
	}

	/// <summary>Immediate-mode GUI: a button is pressed in the frame where a touch begins inside its rect
	/// (GUI pixels, origin top left). What was drawn in the last frame stays in drawn.</summary>
	public static class GUI
	{
		public static List<KeyValuePair<string, Rect>> drawn = new List<KeyValuePair<string, Rect>>();

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			drawn.Add(new KeyValuePair<string, Rect>(style.name, position));
			return Engine.touches.Any(t => t.began && position.Contains(new Vector2(t.position.x, Screen.height - t.position.y)));
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			drawn.Add(new KeyValuePair<string, Rect>(text, position));
		}

		/// <summary>Text typed since the last frame takes the place of text.</summary>
		public static string TextField(Rect position, string text, int maxLength, GUIStyle style)
		{
			if (Engine.typed != null)
				text = Engine.typed.Length > maxLength ? Engine.typed.Substring(0, maxLength) : Engine.typed;
			drawn.Add(new KeyValuePair<string, Rect>(text, position));
			return text;
		}
	}

	/// <summary>The host side: the scene builder, the player loop, and the touches, typed text and
	/// collisions that Unity's input and physics would give.</summary>
	public static class Engine
	{
		public const float frame = 0.02f;
		public static Action<int> builder;
		public static bool quit;
		internal static int next = -1;
		internal static string typed;
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Touch> touches = new List<Touch>();
		static double realtime;

		/// <summary>Destroys every object and has the builder make the level.</summary>
		public static void Open(int level)
		{
			foreach (GameObject go in objects.ToArray())
				Object.DestroyImmediate(go);
			coroutines.Clear();
			GUI.drawn.Clear();
			next = -1;
			Time.timeSinceLevelLoad = 0;
			Application.loadedLevel = level;
			builder(level);
		}

		public static void Frame()
		{
			realtime += frame;
			Time.realtimeSinceStartup = (float)realtime;
			Time.deltaTime = frame * Time.timeScale;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (b && b.enabled && !b.started)
				{
					b.started = true;
					b.Send("Start");
				}
			if (Time.timeScale > 0)
				Broadcast("FixedUpdate");
			Broadcast("Update");
			foreach (Coroutine c in coroutines.ToArray())
				if (c.owner)
					c.Step();
			coroutines.RemoveAll(c => c.done || !c.owner);
			foreach (MonoBehaviour b in Behaviours())
				if (b.camera)
					Send(b, "OnPreCull");
			GUI.drawn.Clear();
			Broadcast("OnGUI");
			typed = null;
			if (next >= 0)
				Open(next);
		}

		static MonoBehaviour[] Behaviours() { return Object.FindObjectsOfType(typeof(MonoBehaviour)).Cast<MonoBehaviour>().ToArray(); }

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Behaviours())
				Send(b, message);
		}

		/// <summary>Messages go to enabled behaviours that have started.</summary>
		static void Send(MonoBehaviour b, string message)
		{
			if (b && b.enabled && b.started)
				b.Send(message);
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Frames(seconds) && !quit; i++)
				Frame();
		}

		/// <summary>A touch at GUI point x, y (origin top left), held for seconds (one frame at least).</summary>
		public static void Touch(float x, float y, float seconds)
		{
			for (int i = 0; i < Frames(seconds) && !quit; i++)
			{
				touches = new List<Touch> { new Touch { position = new Vector2(x, Screen.height - y), tapCount = 1, began = i == 0 } };
				Frame();
			}
			touches.Clear();
		}

		/// <summary>The keyboard types text into the text field drawn in the next frame.</summary>
		public static void Type(string text)
		{
			typed = text;
			Frame();
		}

		/// <summary>Two colliders touch: OnCollisionEnter goes to the behaviours of both objects, enabled or
		/// not, unless either is a trigger or the pair is ignored. Returns whether it went.</summary>
		public static bool Hit(Collider a, Collider b)
		{
			if (a.isTrigger || b.isTrigger || Physics.Ignored(a, b))
				return false;
			foreach (var pair in new[] { Tuple.Create(a, b), Tuple.Create(b, a) })
				foreach (Component c in pair.Item1.gameObject.components.ToArray())
					if (c is MonoBehaviour)
						((MonoBehaviour)c).Send("OnCollisionEnter", new Collision { gameObject = pair.Item2.gameObject });
			return true;
		}

		static int Frames(float seconds) { return Math.Max(1, (int)Math.Round(seconds / frame)); }
	}
}
