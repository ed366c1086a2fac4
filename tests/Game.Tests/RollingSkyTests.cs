using System;
using UnityEngine;
using Xunit;

/// <summary>Rolling Sky, started from the main menu's mini-game page.</summary>
public class RollingSkyTests
{
	const string M = "UIRoot/Panels/RollingSkyPanel/RSMenu", G = "GameScenes/RollingSky/";
	static GameObject Ball { get { return Harness.Find(G + "RollingSkyBall"); } }
	static Vector3 BallPos { get { return Ball.transform.position; } }
	/// <summary>The X of the runway kept (SmallGameInitialize removes the other at random).</summary>
	static float X0 { get { return Harness.Find(G + "RollingSky0") != null ? -98.22545f : -89.83281f; } }

	/// <summary>Mini games, Rolling Sky, through loading; closes the tutorial when asked and shown.</summary>
	static void Play(bool closeTutorial = true, Action whileLoading = null)
	{
		Harness.Tap("UIRoot", "MiniClicked");
		Harness.Wait(0.5f);
		Harness.Tap("UIRoot/LittleGameMenu", "StartLittleGame2");
		Harness.Wait(1);
		Assert.Equal(3, Application.loadedLevel);
		if (whileLoading != null) whileLoading();
		Harness.Wait(2);
		if (closeTutorial && Harness.Active(M + "/Tutorial")) Harness.Tap(M + "/Tutorial", "CloseWindow");
	}

	static void Press(float x, float y)
	{
		Input.mousePosition = new Vector3(x * Screen.width, y * Screen.height, 0);
		Input.SetMouseButton(0, true);
	}

	[Fact]
	public void BallRunsAndSteersToLowPress_FinishPullsItInAndPaysTheDailyReward()
	{
		Harness.StartGame();
		Play();
		float x0 = X0, z = BallPos.z;
		Assert.True(Harness.Find(G + "RollingSky0") == null ^ Harness.Find(G + "RollingSky1") == null);
		Assert.Equal(x0, BallPos.x, 2);
		Assert.Equal(x0, Camera.main.transform.position.x, 2);
		// Held low on the right, the mouse steers the ball one lane over, past the hazard.
		Assert.Null(Program.Run("mouse 928 216 0.5"));
		Assert.True(BallPos.z > z + 0.5f);
		Assert.Equal(x0 + 1.1f, BallPos.x, 1);
		// Past the hazard to the finish: the ball is pulled onto its target, the win panel a second later.
		int diamonds = PlayerData.PlayerDiamond;
		Harness.Until(() => RollingSkyGameManager.instance.GameState == BaseGameManager.GameState_Pause, 5);
		Assert.True(Ball.activeSelf);
		Harness.Wait(0.9f);
		Assert.False(Harness.Active(M + "/FinishMenu"));
		Assert.True((BallPos - new Vector3(x0, 3.1f, -32.5f)).magnitude < 0.1f);
		Harness.Wait(0.2f);
		Assert.Equal("target complete", Harness.Text(M + "/FinishMenu/Result"));
		Assert.False(Harness.Active(M + "/InGameMenu"));
		// The daily mini reward follows: one diamond, once a day.
		Assert.False(Harness.Active("UIRoot/InGamePopUps/MiniReward"));
		Harness.Wait(0.2f);
		Assert.True(Harness.Active("UIRoot/InGamePopUps/MiniReward"));
		Harness.Tap("UIRoot/InGamePopUps", "Close");
		Assert.False(Harness.Active("UIRoot/InGamePopUps/MiniReward"));
		Assert.Equal(diamonds + 1, PlayerData.GetDiamond());
		Assert.InRange(AndroidActivity.Now - PlayerData.GetLastRSTime(), 0, 5);
		// Again, on Android, where a press steers only with a touch down and only in the lower 40 % of the
		// screen: a win on the same day pays nothing.
		Harness.Tap(M, "RestartClicked");
		Application.platform = RuntimePlatform.Android;
		Press(0.725f, 0.3f);
		Harness.Wait(0.1f);
		Input.SetTouches(new Touch { position = new Vector2(0.725f * Screen.width, 0.5f * Screen.height) });
		Input.mousePosition = new Vector3(0.725f * Screen.width, 0.5f * Screen.height, 0);
		Harness.Wait(0.1f);
		Assert.Equal(x0, BallPos.x, 2);
		Input.mousePosition = new Vector3(0.725f * Screen.width, 0.3f * Screen.height, 0);
		Harness.Wait(0.5f);
		Assert.Equal(x0 + 1.1f, BallPos.x, 1);
		Harness.Until(() => Harness.Active(M + "/FinishMenu"), 8);
		Harness.Wait(0.5f);
		Assert.Equal("target complete", Harness.Text(M + "/FinishMenu/Result"));
		Assert.False(Harness.Active("UIRoot/InGamePopUps/MiniReward"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void DyingShowsFailedASecondLaterWhileTheCameraDrifts_RestartResetsBallPiecesAndPendingMenus()
	{
		Harness.StartGame();
		Play();
		float x0 = X0;
		Vector3 start = BallPos, pieceStart = new Vector3(x0 - 1, 3.1f, -39);
		Transform cam = Camera.main.transform, piece = Harness.Find(G + "RollingSky" + (x0 < -95 ? 0 : 1) + "/RSPlain").transform;
		// Straight on into the hazard in mid-lane.
		Harness.Until(() => !Ball.activeSelf, 3);
		Assert.Equal(-44, BallPos.z, 1);
		float camZ = cam.position.z;
		Harness.Wait(0.9f);
		Assert.False(Harness.Active(M + "/FinishMenu"));
		Assert.True(cam.position.z > camZ + 0.2f);
		Harness.Wait(0.2f);
		Assert.Equal("failed", Harness.Text(M + "/FinishMenu/Result"));
		Assert.False(Harness.Active(M + "/InGameMenu"));
		Assert.NotEqual(pieceStart, piece.position);
		// Restart: the ball back at its start and running, the sliding piece back, the HUD back.
		Harness.Tap(M, "RestartClicked");
		Assert.True(Ball.activeSelf);
		// (a tap runs one frame)
		Assert.True((BallPos - start).magnitude < 0.1f && (piece.position - pieceStart).magnitude < 0.05f);
		Assert.False(Harness.Active(M + "/FinishMenu"));
		Assert.True(Harness.Active(M + "/InGameMenu"));
		Harness.Wait(0.2f);
		Assert.True(BallPos.z > start.z + 0.4f);
		// Steered off the runway's edge, the ball falls and dies below height 0; a restart before
		// the fail menu is due cancels it.
		Press(1, 0.1f);
		Harness.Until(() => !Ball.activeSelf, 3);
		Input.SetMouseButton(0, false);
		Assert.True(BallPos.y < 0 && BallPos.x > x0 + 1.5f);
		Harness.Wait(0.5f);
		Harness.Tap(M, "RestartClicked");
		Harness.Wait(1);
		Assert.False(Harness.Active(M + "/FinishMenu"));
		Assert.True(Ball.activeSelf);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void PauseResumeBackKeyFocusLossAndReturn()
	{
		Harness.StartGame();
		// Losing focus while the loading bar fills does not pause.
		Play(true, () => { Engine.SetFocus(false); Engine.Frame(); Assert.False(Harness.Active(M + "/PauseMenu")); });
		Assert.Equal(1, Time.timeScale);
		// The back key pauses: the pause page, time stopped.
		Harness.Hold(KeyCode.Escape, 0.1f);
		Assert.True(Harness.Active(M + "/PauseMenu"));
		Assert.Equal(0, Time.timeScale);
		float z = BallPos.z;
		Harness.Wait(0.5f);
		Assert.Equal(z, BallPos.z);
		Harness.Tap(M, "ResumeClicked");
		Assert.False(Harness.Active(M + "/PauseMenu"));
		Harness.Wait(0.2f);
		Assert.True(BallPos.z > z);
		// Losing focus while running saves and pauses.
		PlayerPrefs.DeleteKey("IfSound");
		Engine.SetFocus(false);
		Engine.Frame();
		Assert.True(Harness.Active(M + "/PauseMenu"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(PlayerPrefs.HasKey("IfSound"));
		// Restart from the pause page runs again from the start.
		Harness.Tap(M, "RestartClicked");
		Assert.False(Harness.Active(M + "/PauseMenu"));
		Assert.Equal(1, Time.timeScale);
		// Dead, neither the back key nor a focus loss opens the pause page.
		Harness.Until(() => !Ball.activeSelf, 3);
		Harness.Hold(KeyCode.Escape, 0.1f);
		Engine.SetFocus(false);
		Engine.Frame();
		Assert.False(Harness.Active(M + "/PauseMenu"));
		// Return from the pause page goes back to the main menu through loading.
		Harness.Tap(M, "RestartClicked");
		Harness.Tap(M, "PauseClicked");
		Harness.Tap(M, "ReturnClicked");
		Assert.Equal(1, Time.timeScale);
		Harness.Wait(3);
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(GlobalData.FromGames);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void TutorialOnTheFirstThreePlays()
	{
		Harness.StartGame();
		for (int play = 1; play <= 4; play++)
		{
			Play(false);
			float z = BallPos.z;
			Assert.Equal(play <= 3, Harness.Active(M + "/Tutorial"));
			if (play <= 3)
			{
				Assert.Equal(0, Time.timeScale);
				Harness.Tap(M + "/Tutorial", "CloseWindow");
				Assert.False(Harness.Active(M + "/Tutorial"));
			}
			Assert.Equal(Math.Min(play, 3), PlayerData.GetRSTutorialTime());
			Assert.Equal(play >= 3, PlayerData.HasPassedTutorial((int)TutorialType.RollingSkyTutorial));
			Harness.Wait(0.2f);
			Assert.True(BallPos.z > z + 0.4f);
			Harness.Tap(M, "ReturnClicked");
			Harness.Wait(3);
		}
		Assert.Empty(Harness.Errors());
	}
}
