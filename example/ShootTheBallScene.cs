using UnityEngine;

public static partial class Scenes
{
	/// <summary>The ShootTheBall part of the mini-game scene: one child of GameScenes and one of Panels.</summary>
	static void BuildShootTheBall(Transform gameScenes, Transform panels)
	{
		Transform root = Make("ShootTheBall", gameScenes).transform;
		System.Func<string, Transform, Vector3, GameObject> at = At;
		System.Func<string, Transform, Vector3, Vector3, bool, GameObject> box = Box;
		// The field: a floor, three scoring zones across the far end (lanes x = -4, 0, 4) and the event camera's zone before them.
		box("Floor", root, new Vector3(0, -0.5f, 8), new Vector3(20, 1, 40), false);
		int[] areaScores = { 1, 3, 5 };
		for (int i = 0; i < 3; i++)
			box("PointArea" + areaScores[i], root, new Vector3(4 * i - 4, 1, 14), new Vector3(4, 2, 2), true).AddComponent<PointArea>().AreaScore = areaScores[i];
		GameObject eventCam = Make("EventCam", root, typeof(Camera));
		eventCam.SetActiveRecursively(false);
		box("EventCamZone", root, new Vector3(0, 1, 11), new Vector3(12, 2, 1), true).AddComponent<EventCamControl>().TargetCam = eventCam.GetComponent<Camera>();
		// What Restart resets: the player's ball (with its mesh and ground probe) and the score balls (multiples 1 and 2), each with its place.
		Transform reset = Make("NeedResetObjects", root).transform;
		BallMove bm = PlayerBall(reset, new Vector3(0, 0.5f, 0), root, new Vector3(0, 1.25f, -2.5f));
		GameObject ball = bm.gameObject;
		bm.RespawnPlace = at("RespawnPlace", root, ball.transform.position).transform;
		for (int m = 1; m <= 2; m++)
		{
			GameObject sb = at("ScoreBall" + m, reset, new Vector3(m == 1 ? -4 : 4, 0.5f, 4));
			sb.tag = "ScoreBall";
			sb.AddComponent<SphereCollider>();
			sb.AddComponent<Rigidbody>();
			TargetBall tb = sb.AddComponent<TargetBall>();
			tb.multiple = m;
			tb.RespawnPlace = at("ScoreBallPlace" + m, root, sb.transform.position).transform;
		}
		// The pool of shots: one cache per prefab (a good, a bad and an attracted ball), prefabs kept inactive.
		Spawner spawner = Make("Spawner", root).AddComponent<Spawner>();
		spawner.caches = new CachePool[3];
		GameObject[] prefabs = new GameObject[3];
		string[] kinds = { "GBall", "NGBall", "AttractiveNGBall" };
		for (int i = 0; i < 3; i++)
		{
			prefabs[i] = Make(kinds[i], spawner.transform, typeof(SphereCollider), typeof(Rigidbody));
			prefabs[i].tag = i == 0 ? "Untagged" : "NGBall";
			prefabs[i].AddComponent<Ball>().LifeTime = 5;
			prefabs[i].SetActiveRecursively(false);
			(spawner.caches[i] = Make("CachePool" + i, spawner.transform).AddComponent<CachePool>()).CacheSize = 3;
		}
		spawner.Prefab_GBall = prefabs[0];
		spawner.Prefab_NGBall = prefabs[1];
		spawner.Prefab_AttractiveNGBall = prefabs[2];
		ShootGameManager gm = Make("ShootGameManager", root).AddComponent<ShootGameManager>();
		gm.BallLeft = 5;
		gm.Player = bm;
		gm.NeedResetObjects = reset.gameObject;
		bm.BGM = gm;
		// Menus: the controller with the HUD (score, balls, time), pause and finish pages and the tutorial.
		ShootMenuController menu = Make("ShootMenuController", Make("ShootTheBallPanel", panels).transform).AddComponent<ShootMenuController>();
		menu.sigm = Make("InGameMenu", menu.transform).AddComponent<ShootInGameMenu>();
		menu.sigm.Score = Label("Score", menu.sigm.transform);
		menu.sigm.Life = Label("Life", menu.sigm.transform);
		menu.sigm.TimeRemained = Label("Time", menu.sigm.transform);
		menu.spm = Make("PauseMenu", menu.transform).AddComponent<ShootTheBallPauseMenu>();
		menu.spm.Best = Label("Best", menu.spm.transform);
		menu.spm.Current = Label("Current", menu.spm.transform);
		menu.spm.Target = Label("Target", menu.spm.transform);
		menu.sfm = Make("FinishMenu", menu.transform).AddComponent<ShootFinishMenu>();
		menu.sfm.Best = Label("Best", menu.sfm.transform);
		menu.sfm.Current = Label("Current", menu.sfm.transform);
		menu.sfm.Target = Label("Target", menu.sfm.transform);
		menu.sfm.GameResult = Label("Result", menu.sfm.transform);
		menu.STBTutorial = Make("Tutorial", menu.transform).AddComponent<TutorialInGame>();
		foreach (MonoBehaviour page in new MonoBehaviour[] { menu.spm, menu.sfm, menu.STBTutorial }) page.gameObject.SetActiveRecursively(false);
	}
}
