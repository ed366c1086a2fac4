// Plain stand-in for Unity's runtime services: Time, Input, Application, Screen, SystemInfo,
// PlayerPrefs (kept in a file), Resources (read from the Resources folder), Debug, Gizmos, GUI
// and GUILayout (draw calls recorded, nothing rendered). Values a device would give are set by the host.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		static float frameDelta;
		// Running totals in double, so they do not drift over long runs; handed out as floats.
		static double now;
		internal static double realNow;
		public static float time { get { return (float)now; } }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
		public static float realtimeSinceStartup { get { return (float)realNow; } }
		public static int frameCount { get; private set; }
		public static float deltaTime { get { return Engine.inFixedStep ? fixedDeltaTime : frameDelta * timeScale; } }
		internal static void Reset() { now = 0; timeScale = 1; fixedDeltaTime = 0.02f; realNow = 0; frameCount = 0; frameDelta = 0; }
		internal static void BeginFrame(float dt)
		{
			frameDelta = dt; frameCount++;
			now += dt * timeScale; realNow += dt;
		}
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow, Menu = 319, Mouse0 = 323, Mouse1, Mouse2
	}
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public Vector2 position;
		public Vector2 deltaPosition;
		public float deltaTime;
		public TouchPhase phase;
	}

	/// <summary>Input as the host sets it: held keys, touches, the mouse and the tilt.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), before = new HashSet<KeyCode>();
		static readonly List<Touch> touchList = new List<Touch>();
		static readonly bool[] mouse = new bool[3], mouseBefore = new bool[3];
		public static Vector3 mousePosition;
		public static Vector3 acceleration = new Vector3(0, -1, 0);
		public static bool multiTouchEnabled = true;

		public static void SetKey(KeyCode key, bool down) { if (down) held.Add(key); else held.Remove(key); }
		public static void SetMouseButton(int button, bool down) { mouse[button] = down; }
		public static void SetTouches(params Touch[] touches) { touchList.Clear(); touchList.AddRange(touches); }

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return held.Contains(key) && !before.Contains(key); }
		public static bool GetMouseButton(int button) { return mouse[button]; }
		public static bool GetMouseButtonDown(int button) { return mouse[button] && !mouseBefore[button]; }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Touch GetTouch(int index) { return touchList[index]; }

		internal static void EndFrame()
		{
			before.Clear(); before.UnionWith(held);
			Array.Copy(mouse, mouseBefore, 3);
		}
		internal static void Reset()
		{
			held.Clear(); before.Clear(); touchList.Clear();
			Array.Clear(mouse, 0, 3); Array.Clear(mouseBefore, 0, 3);
			mousePosition = Vector3.zero; acceleration = new Vector3(0, -1, 0);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Plain settable fields with fixed defaults in this stub, where Unity's Screen.width and
		/// height are read-only values taken from the actual display.
		/// </summary>
		public static int width = 1280, height = 720;
	}

	public static class SystemInfo
	{
		/// <summary>
		/// Fixed figures in this stub, where Unity reports the memory of the device it runs on.
		/// </summary>
		public static int systemMemorySize = 2048;
		public static int graphicsMemorySize = 512;
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);
		internal static LogCallback logCallback;
		/// <summary>A desktop player unless the host sets Android or IPhonePlayer.</summary>
		public static RuntimePlatform platform = RuntimePlatform.WindowsPlayer;
		public static int targetFrameRate = -1;
		public static int loadedLevel { get; internal set; }
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Always true in this stub, as in a running player; Unity gives false in the Editor
		/// outside Play mode.
		/// </summary>
		public static bool isPlaying { get { return true; } }
		public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

		public static void LoadLevel(string name) { Engine.RequestLoad(name); }
		public static void LoadLevel(int index) { Engine.RequestLoad(index); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.RequestLoadAsync(name); }
		public static AsyncOperation LoadLevelAsync(int index) { return Engine.RequestLoadAsync(index); }
		public static void Quit() { Engine.quitRequested = true; PlayerPrefs.Save(); }
		public static void RegisterLogCallback(LogCallback handler) { logCallback = handler; }
		internal static void Reset() { logCallback = null; platform = RuntimePlatform.WindowsPlayer; loadedLevel = 0; loadedLevelName = null; }
	}

	public static class Debug
	{
		/// <summary>
		/// Always false in this stub; Unity reports true in the Editor and in development builds.
		/// </summary>
		public static bool isDebugBuild { get { return false; } }
		public static void Log(object message) { Write(message, LogType.Log); }
		public static void LogWarning(object message) { Write(message, LogType.Warning); }
		public static void LogError(object message) { Write(message, LogType.Error); }
		public static void LogException(Exception e) { Write(e.GetType().Name + ": " + e.Message, LogType.Exception, e.StackTrace); }
		static void Write(object message, LogType type, string stack = "")
		{
			string text = message == null ? "Null" : message.ToString();
			Engine.Log.Add(type + ": " + text);
			if (Environment.GetEnvironmentVariable("UNITY_LOG") == "1" || type == LogType.Exception || type == LogType.Error) Console.Error.WriteLine(type + ": " + text + (type == LogType.Exception ? "\n" + stack : ""));
			if (Application.logCallback != null) Application.logCallback(text, stack ?? "", type);
		}
	}

	/// <summary>Player preferences kept in a plain file, one "type key value" line each.</summary>
	public static class PlayerPrefs
	{
		internal static string file;
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();
		static bool dirty;

		internal static void Open(string path)
		{
			file = path; values.Clear(); dirty = false;
			if (path == null || !File.Exists(path)) return;
			foreach (string line in File.ReadAllLines(path))
			{
				string[] p = line.Split('\t');
				if (p.Length != 3) continue;
				string key = Uri.UnescapeDataString(p[1]), v = Uri.UnescapeDataString(p[2]);
				values[key] = p[0] == "i" ? (object)int.Parse(v) : p[0] == "f" ? (object)float.Parse(v, System.Globalization.CultureInfo.InvariantCulture) : v;
			}
		}
		internal static void Flush() { if (dirty) Save(); }

		public static void Save()
		{
			dirty = false;
			if (file == null) return;
			File.WriteAllLines(file, values.Select(kv => (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + "\t" + Uri.EscapeDataString(kv.Key) + "\t" +
				Uri.EscapeDataString(kv.Value is float ? ((float)kv.Value).ToString("R", System.Globalization.CultureInfo.InvariantCulture) : kv.Value.ToString())));
		}
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteKey(string key) { values.Remove(key); dirty = true; }
		public static void DeleteAll() { values.Clear(); dirty = true; }
		public static void SetInt(string key, int value) { values[key] = value; dirty = true; }
		public static void SetFloat(string key, float value) { values[key] = value; dirty = true; }
		public static void SetString(string key, string value) { values[key] = value ?? ""; dirty = true; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { object v; return values.TryGetValue(key, out v) && v is float ? (float)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	/// <summary>Reads the Resources folder beside the build output: .txt gives a TextAsset, .mat a Material,
	/// .prefab an empty GameObject, a model file a GameObject with a MeshFilter; no file gives null.</summary>
	public static class Resources
	{
		public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object o;
			if (cache.TryGetValue(path, out o)) return o;
			string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
			string name = Path.GetFileName(path);
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, name + ".*").FirstOrDefault(f => !f.EndsWith(".meta")) : null;
			if (file == null) return null;
			string ext = Path.GetExtension(file).ToLowerInvariant();
			if (ext == ".txt" || ext == ".csv" || ext == ".bytes") o = new TextAsset { name = name, text = File.ReadAllText(file) };
			else if (ext == ".mat") o = new Material(name);
			else
			{
				GameObject go = new GameObject(name);
				go.isAsset = true;
				Engine.sceneObjects.Remove(go);
				if (ext != ".prefab") go.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = name };
				o = go;
			}
			return cache[path] = o;
		}
		public static Object Load(string path, Type type) { Object o = Load(path); return type.IsInstanceOfType(o) ? o : null; }
		public static T Load<T>(string path) where T : Object { return Load(path) as T; }
	}

	/// <summary>One recorded draw call: what, where, and in which colour.</summary>
	public class DrawCall
	{
		public string kind;
		public object[] args;
		public Color color;
		public override string ToString() { return kind + "(" + string.Join(", ", args) + ")"; }
	}

	public static class Gizmos
	{
		public static Color color = Color.white;
		/// <summary>The last frame's gizmo draw calls.</summary>
		public static readonly List<DrawCall> Draws = new List<DrawCall>();
		internal static readonly List<DrawCall> pending = new List<DrawCall>();
		static void Add(string kind, params object[] args) { pending.Add(new DrawCall { kind = kind, args = args, color = color }); }
		public static void DrawLine(Vector3 from, Vector3 to) { Add("DrawLine", from, to); }
		public static void DrawCube(Vector3 center, Vector3 size) { Add("DrawCube", center, size); }
		public static void DrawWireCube(Vector3 center, Vector3 size) { Add("DrawWireCube", center, size); }
	}

	public static class GUI
	{
		/// <summary>The last frame's GUI and GUILayout draw calls.</summary>
		public static readonly List<DrawCall> Draws = new List<DrawCall>();
		internal static readonly List<DrawCall> pending = new List<DrawCall>();
		internal static void Add(string kind, params object[] args) { pending.Add(new DrawCall { kind = kind, args = args, color = Color.white }); }
		public static void Box(Rect position, string text) { Add("Box", position, text); }
		public static void Label(Rect position, string text) { Add("Label", position, text); }
		/// <summary>
		/// Never reports a click in this stub, unlike Unity, which returns true on the frame the
		/// button is clicked, so code guarded by such a button never runs through here.
		/// </summary>
		public static bool Button(Rect position, string text) { Add("Button", position, text); return false; }
	}

	public static class GUILayout
	{
		/// <summary>
		/// Hands back the position it was given, where Unity returns the position after any
		/// scrolling the user did.
		/// </summary>
		public static Vector2 BeginScrollView(Vector2 scrollPosition) { GUI.Add("BeginScrollView", scrollPosition); return scrollPosition; }
		public static void EndScrollView() { GUI.Add("EndScrollView"); }
		public static void Label(string text) { GUI.Add("Label", text); }
	}

	public class WWW
	{
		public string text { get; private set; }
		public string error { get; private set; }
		public bool isDone { get { return true; } }
		public WWW(string url)
		{
			string path = url.StartsWith("file://") ? url.Substring(7) : url;
			if (File.Exists(path)) text = File.ReadAllText(path); else { text = ""; error = "Couldn't open " + url; }
		}
	}
}
