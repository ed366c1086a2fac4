/*
 * Builds the RollingSky mini-game under GameScenes and its menus under Panels, setting each
 * component's references as the objects are created. A local box helper makes tagged objects with
 * sized box colliders for the runway parts. The ball, its probe, input and follow camera come
 * first. Then two matching runways are built at two X positions, so the game manager can be handed
 * the ball, camera and both runways. Menu pages come last, and all but the in-game menu start
 * hidden.
 */
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The RollingSky part of the mini-game scene: one child of GameScenes and one of Panels.</summary>
	static void BuildRollingSky(Transform gameScenes, Transform panels)
	{
		Transform root = Make("RollingSky", gameScenes).transform;
		System.Func<string, Transform, Vector3, Vector3, string, bool, GameObject> box = (name, parent, pos, size, tag, trigger) =>
		{
			GameObject g = Make(name, parent);
			g.tag = tag;
			g.transform.position = pos;
			BoxCollider c = g.AddComponent<BoxCollider>();
			c.size = size;
			c.isTrigger = trigger;
			return g;
		};
		// The ball (SmallGameInitialize places it on the runway it keeps), its mesh and ground probe.
		GameObject ball = Make("RollingSkyBall", root, typeof(SphereCollider), typeof(Rigidbody));
		ball.tag = "Player";
		ball.transform.position = new Vector3(-98.22545f, 3.097563f, -48.34435f);
		Transform spin = Make("RotateBall", ball.transform, typeof(MeshFilter), typeof(MeshRenderer)).transform;
		RollingSkyBall rsb = ball.AddComponent<RollingSkyBall>();
		rsb.linearspeed = 3;
		rsb.RotateBall = spin;
		GameObject probe = Make("RSGroundDetection", ball.transform);
		// The probe sits half a unit down, at the bottom of the ball's default 0.5 sphere radius.
		probe.transform.localPosition = new Vector3(0, -0.5f, 0);
		probe.AddComponent<RSGroundDetection>().RSB = rsb;
		Make("RollingSkyInput", root).AddComponent<RollingSkyInput>().PlayerBall = ball.transform;
		GameObject cam = Make("RSCamFollow", root, typeof(Camera));
		// Camera.main finds the camera by this tag.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(-94, 6, -54);
		RSCamFollow follow = cam.AddComponent<RSCamFollow>();
		follow.TargetBall = ball.transform;
		// Two runways at the X the ball is placed on: floor, a hazard mid-lane, a piece sliding in the left lane, the finish.
		GameObject[] runways = new GameObject[2];
		// The first X is the ball's starting X.
		float[] xs = { -98.22545f, -89.83281f };
		for (int i = 0; i < 2; i++)
		{
			float x = xs[i];
			Transform rw = (runways[i] = Make("RollingSky" + i, root)).transform;
			box("Floor", rw, new Vector3(x, 2.1f, -40), new Vector3(3, 1, 22), "Untagged", false);
			box("Hazard", rw, new Vector3(x, 3.1f, -43), Vector3.one, "Enemy", false);
			// The piece starts between the two return triggers. Its kinematic rigidbody keeps
			// gravity from moving it, and it lets trigger pairs with the returns register, since
			// those returns have no rigidbody.
			GameObject piece = box("RSPlain", rw, new Vector3(x - 1, 3.1f, -39), new Vector3(0.6f, 1, 1), "Enemy", false);
			piece.AddComponent<Rigidbody>().isKinematic = true;
			piece.AddComponent<RSPlain>().Speed = new Vector3(1, 0, 0);
			// s = -1 places a return at x - 1.9 that pushes +X, and s = 1 places one at x - 0.3
			// that pushes -X, so each sends the piece back toward the other.
			for (int s = -1; s <= 1; s += 2)
				box("RSPlainReturn", rw, new Vector3(x - 1.1f + 0.8f * s, 3.1f, -39), new Vector3(0.2f, 1, 1), "Untagged", true)
					.AddComponent<RSPlainReturn>().Speed = new Vector3(-s, 0, 0);
			RSfinish finish = box("RSfinish", rw, new Vector3(x, 3.1f, -34), new Vector3(3, 2, 1), "Untagged", true).AddComponent<RSfinish>();
			(finish.TargetPos = Make("FinishTarget", rw).transform).position = new Vector3(x, 3.1f, -32.5f);
		}
		RollingSkyGameManager gm = Make("RollingSkyGameManager", root).AddComponent<RollingSkyGameManager>();
		gm.cam = follow;
		gm.RSB = rsb;
		gm.NeedResetObject1 = runways[0];
		gm.NeedResetObject2 = runways[1];
		// Menus: the hub, the in-game HUD, pause, finish (result label) and the tutorial.
		RSMenu menu = Make("RSMenu", Make("RollingSkyPanel", panels).transform).AddComponent<RSMenu>();
		menu.rsigm = Make("InGameMenu", menu.transform).AddComponent<RSInGameMenu>();
		menu.rspm = Make("PauseMenu", menu.transform).AddComponent<RollingSkyPauseMenu>();
		menu.rsfm = Make("FinishMenu", menu.transform).AddComponent<RSFinishMenu>();
		menu.rsfm.Result = Label("Result", menu.rsfm.transform);
		menu.RSTutorial = Make("Tutorial", menu.transform).AddComponent<TutorialInGame>();
		// Only the in-game menu stays active at start.
		foreach (MonoBehaviour page in new MonoBehaviour[] { menu.rspm, menu.rsfm, menu.RSTutorial }) page.gameObject.SetActiveRecursively(false);
	}
}
