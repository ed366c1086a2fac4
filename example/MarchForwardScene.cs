using UnityEngine;

public static partial class Scenes
{
	/// <summary>The MarchForward part of the mini-game scene: one child of GameScenes and one of Panels.</summary>
	static void BuildMarchForward(Transform gameScenes, Transform panels)
	{
		System.Func<string, Transform, Vector3, GameObject> at = (n, p, pos) => { GameObject g = Make(n, p); g.transform.localPosition = pos; return g; };
		System.Func<string, Transform, Vector3, Vector3, bool, BoxCollider> box = (n, p, pos, size, trigger) =>
		{ BoxCollider c = at(n, p, pos).AddComponent<BoxCollider>(); c.size = size; c.isTrigger = trigger; return c; };
		Transform root = Make("MarchForward", gameScenes).transform;
		MarchForwardGameManager gm = Make("MarchForwardGameManager", root).AddComponent<MarchForwardGameManager>();
		Transform resets = Make("NeedResetObjects", root).transform;
		gm.NeedResetObjects = resets.gameObject;
		// The ball: its skin on RotateBall, its ground probe at its foot.
		BallMove bm = PlayerBall(resets, new Vector3(0, 0.5f, 10), root, new Vector3(0, 1.25f, 7.5f));
		GameObject ball = bm.gameObject;
		bm.BGM = gm; bm.SlideLengthRatio = 1;
		bm.RespawnPlace = at("RespawnPlace", resets, ball.transform.position).transform;
		gm.Player = ball.transform;
		// Control ends at the ForbidControl line, before the first road trigger ahead (z 18); a solid end behind the start keeps the
		// ball off the one behind (z 2), so no trigger is crossed twice. The background follows the ball until the round ends.
		box("ForbidControl", root, new Vector3(0, 1, 17), new Vector3(6, 4, 1), true).gameObject.AddComponent<ForbidControl>();
		box("End", root, new Vector3(0, 1, 8.75f), new Vector3(4, 2, 0.5f), false);
		at("Background", root, new Vector3(0, 0, 200)).AddComponent<ConditionalFollow>().Target = ball.transform;
		// Six 16 m road segments with solid sides; each one's trigger sends the segment behind it to the front with new traps (head winds,
		// light enough that a full push to the line can pass the 300 m target).
		// The ball starts where segment 1 begins: past segment 0's trigger, before segment 1's winds.
		const int n = 6;
		TrapManager[] tms = new TrapManager[n];
		for (int i = 0; i < n; i++)
		{
			Transform seg = at("Segment" + i, resets, new Vector3(0, 0, 16 * i - 6)).transform;
			box("Floor", seg, new Vector3(0, -0.5f, 8), new Vector3(4, 1, 16), false);
			for (int side = -1; side <= 1; side += 2) box("Side", seg, new Vector3(2.25f * side, 0.5f, 8), new Vector3(0.5f, 1, 16), false);
			tms[i] = seg.gameObject.AddComponent<TrapManager>();
			tms[i].NeedResetObjects = new GameObject[0];
			tms[i].Traps = new GameObject[3];
			for (int t = 0; t < 3; t++)
			{
				AddForceZone wind = box("Trap" + t, seg, new Vector3(0, 1, 4 + 4 * t), new Vector3(4, 2, 4), true).gameObject.AddComponent<AddForceZone>();
				wind.WindDir = Vector3.back; wind.WindForce = 0.3f; wind.Triggered = true;
				tms[i].Traps[t] = wind.gameObject;
			}
		}
		for (int i = 0; i < n; i++)
		{
			MoveTrigger mt = box("MoveTrigger", tms[i].transform, new Vector3(0, 1, 8), new Vector3(4, 2, 1), true).gameObject.AddComponent<MoveTrigger>();
			mt.TM = tms[(i + n - 1) % n];
			mt.tr = mt.TM.transform;
		}
		gm.Frontest = tms[n - 1].transform;
		// Menus: HUD, pause, finish and the tutorial, all reached through MarchForwardMenu.
		MarchForwardMenu menu = Make("MarchForwardPanel", panels).AddComponent<MarchForwardMenu>();
		menu.mfigm = Make("InGameMenu", menu.transform).AddComponent<MarchForwardInGameMenu>();
		menu.mfigm.Distance = Label("Distance", menu.mfigm.transform, "0m");
		menu.mfpm = Make("PauseMenu", menu.transform).AddComponent<MarchForwardPauseMenu>();
		menu.mfpm.Current = Label("Current", menu.mfpm.transform);
		menu.mfpm.Best = Label("Best", menu.mfpm.transform);
		menu.mfpm.Target = Label("Target", menu.mfpm.transform);
		menu.mffm = Make("FinishMenu", menu.transform).AddComponent<MarchForwardFinishMenu>();
		menu.mffm.FinalDistance = Label("FinalDistance", menu.mffm.transform);
		menu.mffm.HistoryBest = Label("HistoryBest", menu.mffm.transform);
		menu.mffm.TargetDistance = Label("TargetDistance", menu.mffm.transform);
		menu.mffm.GameResult = Label("GameResult", menu.mffm.transform);
		menu.tig = Make("Tutorial", menu.transform).AddComponent<TutorialInGame>();
		Label("Text", menu.tig.transform, "Swipe to push the ball as far as you can");
		foreach (MonoBehaviour page in new MonoBehaviour[] { menu.mfpm, menu.mffm, menu.tig }) page.gameObject.SetActiveRecursively(false);
	}
}
