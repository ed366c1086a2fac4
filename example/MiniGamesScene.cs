using UnityEngine;

public static partial class Scenes
{
	/// <summary>Scene "MiniGames": SmallGameInitialize keeps one of the three games (children of GameScenes
	/// and Panels, in order March Forward, Rolling Sky, Shoot the Ball) and the shared objects.
	/// Each game's child holds its own ball (tag "Player", child "RotateBall" with MeshFilter and Renderer)
	/// and its own main camera (tag "MainCamera", Camera), which SmallGameInitialize.Start looks up.</summary>
	public static void BuildMiniGames()
	{
		// SmallGameInitialize first, so its Awake removes the unused games before anything else wakes.
		SmallGameInitialize init = Make("SmallGameInitialize", null).AddComponent<SmallGameInitialize>();
		init.Gravitys = new[] { new Vector3(0, -9.81f, 0), new Vector3(0, -9.81f, 0), new Vector3(0, -9.81f, 0) };
		init.BGCamera = Make("BackGroundCamera", null, typeof(Camera)).AddComponent<BackGroundCamera>();
		Transform gameScenes = Make("GameScenes", null).transform;
		Transform ui = Make("UIRoot", null, typeof(UIRoot)).transform;
		Transform panels = Make("Panels", ui).transform;
		init.Panels = panels.gameObject;
		// Fake loading bar over the game start; destroyed with its holder once full.
		GameObject fake = Make("FakeLoading", ui);
		FakeProgressBar bar = Make("ProgressBar", fake.transform, typeof(UIProgressBar)).AddComponent<FakeProgressBar>();
		bar.NeedDestroyObj = fake;
		bar.Tips = Label("Tips", bar.transform);
		// Sounds: one AudioSource per AudioType.
		AudioController audio = Make("AudioController", null).AddComponent<AudioController>();
		for (int i = 0; i < AudioController.AudioCount; i++)
			audio.audioSources[i] = Make(((AudioType)i).ToString(), audio.transform).AddComponent<AudioSource>();
		Make("TutorialManager", null, typeof(TutorialManager));
		// In-game pop-ups: only the mini reward lives in this scene.
		InGamePopUps pops = Make("InGamePopUps", ui).AddComponent<InGamePopUps>();
		pops.mr = Make("MiniReward", pops.transform).AddComponent<MiniReward>();
		Label("Text", pops.mr.transform, "+1");
		pops.mr.gameObject.SetActiveRecursively(false);
		BuildMarchForward(gameScenes, panels);
		BuildRollingSky(gameScenes, panels);
		BuildShootTheBall(gameScenes, panels);
	}
}
