using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>The start: registers the scenes, loads scene 0 and runs frames, reading one command a line
/// from standard input (tap, key, mouse, wait, focus, labels) until Application.Quit or the end of input.</summary>
public static class Program
{
	public static void Main(string[] args)
	{
		Engine.Reset(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "player.prefs"));
		Scenes.RegisterAll();
		Engine.LoadScene(0);
		Engine.Frame();
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string error = Run(line);
			if (error != null) Console.WriteLine("! " + error);
		}
		PlayerPrefs.Save();
	}

	/// <summary>Runs one command; gives an error text or null.</summary>
	public static string Run(string line)
	{
		string[] p = System.Text.RegularExpressions.Regex.Matches(line, "\"[^\"]*\"|\\S+").Select(m => m.Value.Trim('"')).ToArray(); // "a path with spaces"
		if (p.Length == 0 || p[0].StartsWith("#")) return null;
		switch (p[0])
		{
			case "tap":
				if (p.Length < 3) return "tap <object path> <method> [<argument object path>]";
				return Tap(p[1], p[2], p.Length > 3 ? p[3] : null);
			case "key":
				KeyCode key;
				if (p.Length < 3 || !Enum.TryParse(p[1], out key)) return "key <KeyCode> <seconds>";
				Input.SetKey(key, true);
				Engine.Run(Math.Max(Engine.FrameTime, float.Parse(p[2], CultureInfo.InvariantCulture)));
				Input.SetKey(key, false);
				Engine.Frame();
				return null;
			case "mouse":
				if (p.Length < 4) return "mouse <x> <y> <seconds>";
				Input.mousePosition = new Vector3(float.Parse(p[1], CultureInfo.InvariantCulture), float.Parse(p[2], CultureInfo.InvariantCulture), 0);
				Input.SetMouseButton(0, true);
				Engine.Run(Math.Max(Engine.FrameTime, float.Parse(p[3], CultureInfo.InvariantCulture)));
				Input.SetMouseButton(0, false);
				Engine.Frame();
				return null;
			case "wait":
				if (p.Length < 2) return "wait <seconds>";
				Engine.Run(float.Parse(p[1], CultureInfo.InvariantCulture));
				return null;
			case "focus":
				if (p.Length < 2) return "focus <true|false>";
				Engine.SetFocus(bool.Parse(p[1]));
				Engine.Frame();
				return null;
			case "labels":
				foreach (UILabel l in UnityEngine.Object.FindObjectsOfType(typeof(UILabel)))
					Console.WriteLine(Scenes.PathOf(l.transform) + ": " + l.text.Replace("\n", "\\n"));
				foreach (UIToggle t in UnityEngine.Object.FindObjectsOfType(typeof(UIToggle)))
					Console.WriteLine(Scenes.PathOf(t.transform) + ": toggle " + (t.value ? "on" : "off"));
				return null;
			default:
				return "unknown command " + p[0];
		}
	}

	/// <summary>What a click on an NGUI button does: a hidden or disabled button refuses it; else the named method on the
	/// clicked object's behaviours or, failing that, its nearest ancestor's that has it (the button's target), with
	/// the argument object where the handler takes one (a handler whose parameter can't take it is no match); then a frame runs.</summary>
	public static string Tap(string path, string method, string argumentPath = null)
	{
		GameObject go = Scenes.Find(path);
		if (go == null || !go.activeInHierarchy) return "no active object " + path;
		GameObject arg = argumentPath == null ? null : Scenes.Find(argumentPath);
		if (argumentPath != null && arg == null) return "no object " + argumentPath;
		if (arg != null && !arg.activeInHierarchy) return "no active object " + argumentPath;
		foreach (GameObject clicked in new[] { go, arg })
		{
			UIButton button = clicked == null ? null : clicked.GetComponent<UIButton>();
			if (button != null && !button.isEnabled) return "button disabled: " + Scenes.PathOf(clicked.transform);
		}
		bool called = false;
		for (Transform target = go.transform; target != null && !called; target = target.parent)
			foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
			{
				MethodInfo m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
					.Where(x => x.Name == method && x.GetParameters().Length <= 1 && (arg == null || x.GetParameters().Length == 0 || x.GetParameters()[0].ParameterType.IsInstanceOfType(arg)))
					.OrderByDescending(x => x.GetParameters().Length == (arg == null ? 0 : 1)).FirstOrDefault();
				if (m == null) continue;
				called = true;
				try { m.Invoke(b, m.GetParameters().Length == 0 ? null : new object[] { arg }); }
				catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			}
		if (!called) return "no method " + method + (arg == null ? "" : " taking " + argumentPath) + " on " + path + " or its parents";
		Engine.Frame();
		return null;
	}
}
