// Stand-in for the Unity player: the scene, the frame with its messages and coroutines, and the
// engine's static services (Time, Screen, Camera, Input, Application, Debug, PlayerPrefs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		static Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static float fixedTime;
		public static int frameCount;

		// Where the engine's printed lines (log:, open:, sound:, event:) go; the host sets it.
		public static Action<string> Print = Console.WriteLine;

		public static IEnumerable<GameObject> Scene { get { return scene; } }

		public static void Reset()
		{
			scene.Clear();
			destroyQueue.Clear();
			fixedTime = 0;
			Time.time = Time.realtimeSinceStartup = 0;
			Time.timeScale = 1;
			Input.Reset();
		}

		// A type of the game's scripts by its name, from whichever loaded assembly holds it.
		internal static Type FindType(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name);
				if (t != null) return t;
			}
			return null;
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
			methods[key] = m;
			return m;
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			foreach (GameObject g in scene.ToArray())
			{
				if (g.destroyed || !g.activeInHierarchy) continue;
				foreach (Component c in g.components.ToArray())
				{
					MonoBehaviour b = c as MonoBehaviour;
					if (b != null && b.enabled && !b.destroyed && g.activeInHierarchy) yield return b;
				}
			}
		}

		// Calls a message on one behaviour, if it has that method.
		public static void Message(Component c, string name, object arg)
		{
			MethodInfo m = FindMethod(c.GetType(), name);
			if (m == null) return;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
			catch (TargetInvocationException e) { LogException(e.InnerException); }
		}

		// As the player does, a script's exception is logged and the frame goes on.
		public static void LogException(Exception e)
		{
			string at = (e.StackTrace ?? string.Empty).Split('\n').Select(l => l.Trim()).FirstOrDefault(l => !l.StartsWith("at System.")) ?? string.Empty;
			Print("error: " + e.GetType().Name + ": " + e.Message + " " + at);
		}

		static void Broadcast(string name)
		{
			foreach (MonoBehaviour b in Behaviours()) Message(b, name, null);
		}

		static void StartPending()
		{
			// Awake and Start run together here, in the first frame that finds the behaviour
			// active, whereas Unity calls Awake as soon as the object is created or added.
			foreach (MonoBehaviour b in Behaviours())
				if (!b.started) { b.started = true; Message(b, "Awake", null); Message(b, "Start", null); }
		}

		// One frame of the player.
		public static void Frame()
		{
			frameCount++;
			// Each frame lasts exactly 1/targetFrameRate seconds (1/30 when the rate is not
			// positive), not Unity's measured time; at 30 that is about 0.033 s, so FixedUpdate
			// runs once or twice a frame.
			float dt = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
			Time.realtimeSinceStartup += dt;
			StartPending();
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			while (fixedTime + Time.fixedDeltaTime <= Time.time + 1e-5f)
			{
				fixedTime += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Broadcast("FixedUpdate");
				Physics2D.Step();
			}
			Time.deltaTime = dt * Time.timeScale;
			if (Input.GetMouseButtonDown(0)) Physics2D.MouseDown();
			StartPending();
			Broadcast("Update");
			foreach (MonoBehaviour b in Behaviours()) b.RunCoroutines();
			Broadcast("LateUpdate");
			FlushDestroys();
			Input.EndFrame();
		}

		static void FlushDestroys()
		{
			foreach (Object o in destroyQueue.ToArray())
			{
				if (o is GameObject) Kill((GameObject)o);
				else if (o is Component)
				{
					Component c = (Component)o;
					c.gameObject.components.Remove(c);
					c.destroyed = true;
				}
				else o.destroyed = true;
			}
			destroyQueue.Clear();
		}

		static void Kill(GameObject g)
		{
			if (g.destroyed) return;
			foreach (Transform c in g.transform.children.ToArray()) Kill(c.gameObject);
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			g.destroyed = true;
			foreach (Component c in g.components) c.destroyed = true;
			scene.Remove(g);
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float time;
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float maximumDeltaTime = 1f / 3;
		public static float realtimeSinceStartup;
	}

	public static class Screen
	{
		public static int width = 1024;
		public static int height = 768;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		/// <summary>
		/// The first active Camera in scene order, with no tag check; Unity's Camera.main wants the
		/// MainCamera tag.
		/// </summary>
		public static Camera main { get { return Object.FindObjectOfType<Camera>(); } }

		float Unit { get { return 2 * orthographicSize / Screen.height; } }

		/// <summary>
		/// Orthographic and unrotated only: Unity's version also handles perspective cameras and
		/// camera rotation.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * Unit, c.y + (p.y - Screen.height / 2f) * Unit, c.z + p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3((p.x - c.x) / Unit + Screen.width / 2f, (p.y - c.y) / Unit + Screen.height / 2f, p.z - c.z);
		}
	}

	public enum KeyCode { Tab, Return, Space, B, UpArrow, DownArrow, RightArrow, LeftArrow }

	public static class Input
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
		static bool mouseHeld, mouseDown, mouseUp;
		public static Vector3 mousePosition;

		static readonly Dictionary<KeyCode, string> names = new Dictionary<KeyCode, string> {
			{ KeyCode.Tab, "tab" }, { KeyCode.Return, "return" }, { KeyCode.Space, "space" }, { KeyCode.B, "b" },
			{ KeyCode.UpArrow, "up" }, { KeyCode.DownArrow, "down" }, { KeyCode.RightArrow, "right" }, { KeyCode.LeftArrow, "left" } };

		/// <summary>
		/// A name never pressed just gives false, where Unity throws an ArgumentException for an
		/// unknown key name.
		/// </summary>
		public static bool GetKey(string k) { return held.Contains(k); }
		public static bool GetKeyDown(string k) { return down.Contains(k); }
		public static bool GetKey(KeyCode k) { return GetKey(names[k]); }
		public static bool GetKeyDown(KeyCode k) { return GetKeyDown(names[k]); }
		/// <summary>
		/// Only the left button is modelled; buttons 1 and 2 always read false.
		/// </summary>
		public static bool GetMouseButton(int b) { return b == 0 && mouseHeld; }
		public static bool GetMouseButtonDown(int b) { return b == 0 && mouseDown; }
		public static bool GetMouseButtonUp(int b) { return b == 0 && mouseUp; }

		// The host's side: keys by Unity's names ("p", "space", "left"…) and the left button.
		public static void PressKey(string k) { if (held.Add(k)) down.Add(k); }
		public static void ReleaseKey(string k) { if (held.Remove(k)) up.Add(k); }
		public static void SetMouseButton(bool isDown)
		{
			if (isDown && !mouseHeld) mouseDown = true;
			if (!isDown && mouseHeld) mouseUp = true;
			mouseHeld = isDown;
		}

		internal static void EndFrame() { down.Clear(); up.Clear(); mouseDown = mouseUp = false; }
		internal static void Reset() { held.Clear(); EndFrame(); mouseHeld = false; }
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
	}

	public static class Application
	{
		public static bool isWebPlayer = false;
		public static string absoluteURL = string.Empty;
		public static string srcValue = string.Empty;
		public static int targetFrameRate = 30;
		public static bool runInBackground;
		public static void OpenURL(string url) { Engine.Print("open: " + url); }
		public static void ExternalEval(string script) { Engine.Print("eval: " + script); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log: " + message); }
	}

	public static class PlayerPrefs
	{
		static string file = "PlayerPrefs.json";
		static Dictionary<string, JsonElement> values;

		public static string File { get { return file; } set { file = value; values = null; } }

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
					values = System.IO.File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(System.IO.File.ReadAllText(file)) : new Dictionary<string, JsonElement>();
				return values;
			}
		}

		static void Set(string key, object v)
		{
			Values[key] = JsonSerializer.SerializeToElement(v);
			// Every set rewrites the whole file at once, while Unity keeps changes in memory until
			// Save or quit.
			System.IO.File.WriteAllText(file, JsonSerializer.Serialize(values));
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void SetInt(string key, int v) { Set(key, v); }
		public static void SetString(string key, string v) { Set(key, v); }
		public static int GetInt(string key) { JsonElement e; return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.Number ? e.GetInt32() : 0; }
		public static string GetString(string key) { JsonElement e; return Values.TryGetValue(key, out e) && e.ValueKind == JsonValueKind.String ? e.GetString() : string.Empty; }
	}
}
