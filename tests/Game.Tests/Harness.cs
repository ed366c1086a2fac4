using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start of the app, as a new process has it, and the player's moves.</summary>
public static class Harness
{
	static bool registered;

	/// <summary>Clears the stand-ins' state and the game's static fields; a new prefs file unless one is given.</summary>
	public static string Fresh(string prefsFile = null)
	{
		prefsFile = prefsFile ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");
		Engine.Reset(prefsFile);
		foreach (Type t in typeof(GlobalData).Assembly.GetTypes())
		{
			if (t.ContainsGenericParameters) continue;
			foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!f.IsLiteral && !f.IsInitOnly) f.SetValue(null, f.FieldType.IsValueType ? Activator.CreateInstance(f.FieldType) : null);
			if (t.TypeInitializer != null) t.TypeInitializer.Invoke(null, null);
		}
		if (!registered) { Scenes.RegisterAll(); registered = true; }
		return prefsFile;
	}

	/// <summary>A fresh start that loads the main menu and waits the given seconds.</summary>
	public static string StartGame(float seconds = 3, string prefsFile = null)
	{
		string file = Fresh(prefsFile);
		Engine.LoadScene(0);
		Engine.Run(seconds);
		return file;
	}

	public static void Tap(string path, string method, string argumentPath = null)
	{
		string error = Program.Tap(path, method, argumentPath);
		Assert.True(error == null, error);
	}

	public static void Hold(KeyCode key, float seconds) { Program.Run("key " + key + " " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
	public static void Wait(float seconds) { Engine.Run(seconds); }
	public static GameObject Find(string path) { return Scenes.Find(path); }
	public static bool Active(string path) { GameObject g = Scenes.Find(path); return g != null && g.activeInHierarchy; }
	public static string Text(string path) { return Scenes.Find(path).GetComponent<UILabel>().text; }
	/// <summary>Exceptions the game's scripts threw so far.</summary>
	public static string[] Errors() { return Engine.Log.Where(l => l.StartsWith("Exception")).ToArray(); }
}
