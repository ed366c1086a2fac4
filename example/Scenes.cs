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

	/// <summary>The player's ball as BallMove drives it (RotateBall mesh, ground probe near its foot), the main camera
	/// following it and the input that steers it; the camera and input go under rigParent.</summary>
	public static BallMove PlayerBall(Transform parent, Vector3 position, Transform rigParent, Vector3 cameraPosition)
	{
		GameObject ball = At(parent == null ? "Player" : "Ball", parent, position);
		ball.tag = "Player";
		ball.AddComponent<SphereCollider>();
		ball.AddComponent<Rigidbody>();
		BallMove bm = ball.AddComponent<BallMove>();
		bm.Friction = 2;
		bm.RotateBall = Make("RotateBall", ball.transform, typeof(MeshFilter), typeof(MeshRenderer)).transform;
		bm.GD = Make("GroundedDetection", ball.transform).AddComponent<GroundedDetection>();
		bm.GD.transform.localPosition = new Vector3(0, -0.47f, 0);
		bm.GD.bm = bm;
		GameObject cam = At("Main Camera", rigParent, cameraPosition);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();
		CamFollow follow = cam.AddComponent<CamFollow>();
		follow.target = follow.Ball = ball.transform;
		follow.LowestFollowHeight = -3;
		bm.MainCam = cam.transform;
		Make("InputDetection", rigParent).AddComponent<InputDetection>().PlayerBall = ball.transform;
		return bm;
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
