// Stands in for Unity (UnityEngine), which can't be had here: the engine's services that the game's scripts call, and the frame loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// Fixed at 0.02 every frame, whereas Unity measures the real time of each frame.
		/// </summary>
		public static float deltaTime = 0.02f, fixedDeltaTime = 0.02f;
	}

	public static class Screen
	{
		public static int width = 800, height = 600;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Kept in memory for this run only, while Unity saves PlayerPrefs between runs.
		/// </summary>
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		internal static string next;
		public static string loadedLevelName;
		public static void LoadLevel(string name) => next = name;

		public static void Quit()
		{
			Console.WriteLine("Quit");
			Host.quit = true;
		}
	}

	public enum KeyCode { Space }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
	}

	// Reads what the host holds in this frame and held in the one before.
	public static class Input
	{
		static int Held(string word, bool now) => (now ? Host.hold : Host.held).Contains(word) ? 1 : 0;
		/// <summary>
		/// Jumps straight to -1, 0 or 1, without the smoothing Unity applies to keyboard axes.
		/// </summary>
		public static float GetAxis(string axis) => axis == "Horizontal" ? Held("right", true) - Held("left", true) : Held("up", true) - Held("down", true);
		public static bool GetKeyDown(KeyCode key) => Held(key.ToString().ToLower(), true) > Held(key.ToString().ToLower(), false);
		public static bool GetKeyUp(KeyCode key) => Held(key.ToString().ToLower(), true) < Held(key.ToString().ToLower(), false);

		public static Touch[] touches => Held("touch", true) + Held("touch", false) == 0 ? new Touch[0] : new[] { new Touch
		{
			phase = Held("touch", true) == 0 ? TouchPhase.Ended : Held("touch", false) == 0 ? TouchPhase.Began : TouchPhase.Stationary
		} };
	}

	// Each draw is kept for the host; a button is pressed when the host's click falls inside it.
	public static class GUI
	{
		public static GUISkin skin;
		public static bool Button(Rect position, string text) => Draw("Button", position, text);
		public static bool Button(Rect position, Texture image) => Draw("Button", position, image.name);
		public static void Label(Rect position, string text) => Draw("Label", position, text);

		public static string TextArea(Rect position, string text, int maxLength, GUIStyle style)
		{
			Draw("TextArea", position, text);
			return text;
		}

		static bool Draw(string kind, Rect position, string text)
		{
			Host.drawn.Add((kind, position, text));
			return Host.click is Vector2 p && position.Contains(p);
		}
	}

	public static class Physics
	{
		// The nearest box that the ray enters; a box that holds the ray's origin doesn't count.
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			// Only transform is filled in; Unity's hit also carries point, normal and distance.
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider c in Host.Colliders())
			{
				float enter = 0, leave = float.MaxValue;
				for (int i = 0; i < 3; i++)
				{
					float o = ray.origin[i] - c.transform.position[i], d = ray.direction[i], h = c.size[i] / 2;
					if (d == 0)
					{
						if (Math.Abs(o) >= h)
							leave = -1;
						continue;
					}
					enter = Math.Max(enter, Math.Min((-h - o) / d, (h - o) / d));
					leave = Math.Min(leave, Math.Max((-h - o) / d, (h - o) / d));
				}
				if (enter > 0 && enter <= leave && enter < nearest)
				{
					nearest = enter;
					hit.transform = c.transform;
				}
			}
			return hit.transform != null;
		}
	}

	// The host's side of the stand-in, not Unity's API: scenes by name, a frame, the input for the next frame, what was drawn.
	public static class Host
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static List<(string kind, Rect rect, string text)> drawn = new List<(string, Rect, string)>();
		public static HashSet<string> hold = new HashSet<string>();
		internal static HashSet<string> held = new HashSet<string>();
		public static Vector2? click;
		public static bool quit;
		public static int frame;
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Load(string name)
		{
			foreach (GameObject g in objects.ToArray())
				Object.DestroyImmediate(g);
			touching.Clear();
			drawn.Clear();
			Application.loadedLevelName = name;
			Console.WriteLine("Loaded " + name);
			scenes[name]();
		}

		// Start for what is new, then physics, Update, OnGUI and the animations; a level asked for loads at the end.
		public static void Frame()
		{
			drawn.Clear();
			MonoBehaviour[] behaviours = objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();
			foreach (MonoBehaviour b in behaviours.Where(b => !b.started && b.gameObject.live))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (Rigidbody r in objects.Where(g => g.live).Select(g => g.GetComponent<Rigidbody>()).Where(r => r != null))
				r.transform.position += r.velocity * Time.fixedDeltaTime;
			Collider[] cs = Colliders();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < cs.Length; i++)
				for (int j = i + 1; j < cs.Length; j++)
					if (Enumerable.Range(0, 3).All(k => Math.Abs(cs[i].transform.position[k] - cs[j].transform.position[k]) < (cs[i].size[k] + cs[j].size[k]) / 2))
						now.Add((cs[i], cs[j]));
			foreach ((Collider, Collider) pair in now)
				Trigger(pair, touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach ((Collider, Collider) pair in touching.Where(p => !now.Contains(p)))
				Trigger(pair, "OnTriggerExit");
			touching = now;
			foreach (MonoBehaviour b in behaviours)
				Send(b, "Update");
			foreach (MonoBehaviour b in behaviours)
				Send(b, "OnGUI");
			foreach (GameObject g in objects.Where(g => g.live))
				g.animation?.Advance();
			held = new HashSet<string>(hold);
			click = null;
			frame++;
			string next = Application.next;
			Application.next = null;
			if (next != null)
				Load(next);
		}

		internal static Collider[] Colliders() => objects.Where(g => g.live).Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToArray();

		static void Trigger((Collider a, Collider b) pair, string message)
		{
			if (pair.a.gameObject.live && pair.b.gameObject.live)
			{
				Array.ForEach(pair.a.gameObject.components.OfType<MonoBehaviour>().ToArray(), s => Send(s, message, pair.b));
				Array.ForEach(pair.b.gameObject.components.OfType<MonoBehaviour>().ToArray(), s => Send(s, message, pair.a));
			}
		}

		// Messages reach private methods by name; an exception is printed and the frame goes on, as in Unity.
		static void Send(MonoBehaviour b, string message, params object[] args)
		{
			MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || !b.started || !b.gameObject.live)
				return;
			try
			{
				m.Invoke(b, args);
			}
			catch (TargetInvocationException e)
			{
				Console.WriteLine(b.GetType().Name + "." + message + ": " + e.InnerException.Message);
			}
		}
	}
}
