using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start of the app, as a new process has it, and the player's moves.</summary>
public static class Harness
{
	static bool registered;
	static Dictionary<FieldInfo, object> initial;
	static object Copy(object v) { Array a = v as Array; return a != null ? a.Clone() : v; }

	/// <summary>Clears the stand-ins' state and puts the game's static fields back as a new process has them; a new prefs file unless one is given.</summary>
	public static string Fresh(string prefsFile = null)
	{
		prefsFile = prefsFile ?? Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N") + ".prefs");
		Engine.Reset(prefsFile);
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(GlobalData).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
			{
				RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Where(f => !f.IsLiteral && !f.IsInitOnly))
					initial[f] = Copy(f.GetValue(null));
			}
		}
		foreach (KeyValuePair<FieldInfo, object> f in initial) f.Key.SetValue(null, Copy(f.Value));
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

	/// <summary>Runs frames until the condition holds, for at most the given seconds; fails if it never does.</summary>
	public static void Until(Func<bool> done, float seconds = 20)
	{
		for (float t = 0; t < seconds && !done(); t += Engine.FrameTime) Engine.Frame();
		Assert.True(done(), "timed out");
	}

	/// <summary>A mission level started as the level detail starts it; the game running once the fake loading bar is gone.</summary>
	public static void PlayLevel(int level)
	{
		StartGame();
		GlobalData.NextLoadedLevel = level;
		GlobalData.LastPlayedGameType = GameType.Mission;
		Engine.LoadScene("loading");
		Until(() => Application.loadedLevelName == "Level" && !Active("UIRoot/FakeLoading"));
		Assert.Equal(BaseGameManager.GameState_Running, LevelGameManager.instance.GameState);
	}

	/// <summary>Restart from the level's pause menu.</summary>
	public static void RestartLevel()
	{
		Tap("UIRoot/InGameMenu", "Pause");
		Tap("UIRoot/PauseMenu", "RestartClicked");
	}

	public static void Hold(KeyCode key, float seconds) { Program.Run("key " + key + " " + seconds.ToString(System.Globalization.CultureInfo.InvariantCulture)); }
	public static void Wait(float seconds) { Engine.Run(seconds); }
	public static GameObject Find(string path) { return Scenes.Find(path); }
	public static bool Active(string path) { GameObject g = Scenes.Find(path); return g != null && g.activeInHierarchy; }
	public static string Text(string path) { return Scenes.Find(path).GetComponent<UILabel>().text; }
	/// <summary>What the `labels` command prints.</summary>
	public static string Labels()
	{
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try { Program.Run("labels"); } finally { Console.SetOut(console); }
		return printed.ToString();
	}
	/// <summary>Exceptions the game's scripts threw so far.</summary>
	public static string[] Errors() { return Engine.Log.Where(l => l.StartsWith("Exception")).ToArray(); }
}
