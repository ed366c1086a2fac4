using System;
using System.Linq;
using UnityEngine;

/// <summary>The host's part: one builder per scene, registered under the name and index the game loads.</summary>
public static partial class Scenes
{
	public const int MainMenuIndex = 0, LoadingIndex = 1, LevelIndex = 2, MiniGameIndex = 3;

	public static void RegisterAll()
	{
		Engine.RegisterScene("MainMenu", MainMenuIndex, BuildMainMenu);
		Engine.RegisterScene("loading", LoadingIndex, BuildLoading);
		Engine.RegisterScene("Level", LevelIndex, BuildLevel);
		Engine.RegisterScene("MiniGames", MiniGameIndex, BuildMiniGames);
	}

	/// <summary>A new object under a parent, with the given components.</summary>
	public static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.parent = parent;
		foreach (Type t in components) go.AddComponent(t);
		return go;
	}

	/// <summary>A new object under a parent, placed at a world position.</summary>
	public static GameObject At(string name, Transform parent, Vector3 position)
	{
		GameObject g = Make(name, parent);
		g.transform.position = position;
		return g;
	}

	/// <summary>A placed object with a box collider of the given size, solid or a trigger.</summary>
	public static GameObject Box(string name, Transform parent, Vector3 position, Vector3 size, bool trigger)
	{
		BoxCollider c = At(name, parent, position).AddComponent<BoxCollider>();
		c.size = size; c.isTrigger = trigger;
		return c.gameObject;
	}

	/// <summary>A child with a UILabel, as NGUI lays out a text.</summary>
	public static UILabel Label(string name, Transform parent, string text = "")
	{
		UILabel l = Make(name, parent).AddComponent<UILabel>();
		l.text = text;
		return l;
	}

	/// <summary>An object by its path from a root ("Root/Child/Child"), inactive ones included.</summary>
	public static GameObject Find(string path)
	{
		string[] parts = path.Split(new[] { '/' }, 2);
		foreach (GameObject root in UnityEngine.Object.FindObjectsOfTypeAll().Where(g => g.transform.parent == null && g.name == parts[0]))
		{
			if (parts.Length == 1) return root;
			Transform t = root.transform.Find(parts[1]);
			if (t != null) return t.gameObject;
		}
		return null;
	}

	/// <summary>The path of an object from its root.</summary>
	public static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }
}
