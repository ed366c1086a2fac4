using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>March Forward, played from the main menu's mini-game page: W pushes the ball up to the
/// ForbidControl line, then head winds (the traps) slow it until it stops.</summary>
public class MarchForwardTests
{
	const string P = "UIRoot/Panels/MarchForwardPanel/", Road = "GameScenes/MarchForward/NeedResetObjects/";
	static MarchForwardGameManager Gm { get { return MarchForwardGameManager.instance; } }
	static Transform Ball { get { return Gm.Player; } }
	static float Speed { get { return Ball.GetComponent<BallMove>().GetSpeed(); } }

	/// <summary>Main menu, mini-game page, March Forward; through "loading" until the fake bar is full.</summary>
	static void Play(bool closeTutorial)
	{
		Harness.Tap("UIRoot", "MiniClicked");
		Harness.Wait(0.5f);
		Harness.Tap("UIRoot/LittleGameMenu", "StartLittleGame1");
		Harness.Wait(3);
		Assert.Equal(3, Application.loadedLevel);
		if (closeTutorial) Harness.Tap(P + "Tutorial", "CloseWindow");
	}

	/// <summary>Pushes for the given seconds, then waits until the ball is still, just before the round ends.</summary>
	static void PushAndStop(float seconds)
	{
		Harness.Hold(KeyCode.W, seconds);
		Harness.Until(() => Gm.BallMoved && Speed == 0, 120);
	}

	static int TrapsOn(int segment) { return Harness.Find(Road + "Segment" + segment).GetComponent<TrapManager>().Traps.Count(t => t.activeSelf); }

	[Fact]
	public void KeepsOnlyMarchForward_AndShowsTutorialOnFirstThreePlays()
	{
		Harness.StartGame();
		for (int play = 1; play <= 4; play++)
		{
			Play(false);
			Assert.Equal(new[] { "MarchForward" }, Enumerable.Range(0, Harness.Find("GameScenes").transform.childCount).Select(i => Harness.Find("GameScenes").transform.GetChild(i).name));
			Assert.Equal(1, Harness.Find("UIRoot/Panels").transform.childCount);
			Assert.Equal(SmallGames.MarchForward, GlobalData.GameType);
			Assert.Same(Camera.main.transform, Harness.Find("BackGroundCamera").GetComponent<BackGroundCamera>().TargetCam);
			Assert.Null(Harness.Find("UIRoot/FakeLoading"));
			AudioSource bgm = Harness.Find("AudioController/InGameBgm").GetComponent<AudioSource>();
			if (play <= 3)
			{
				Assert.True(Harness.Active(P + "Tutorial"));
				Assert.Equal(0, Time.timeScale);
				Assert.False(bgm.isPlaying);
				Harness.Tap(P + "Tutorial", "CloseWindow");
				Assert.False(Harness.Active(P + "Tutorial"));
				Assert.Equal(play, PlayerPrefs.GetInt("MF_Time"));
			}
			else Assert.False(Harness.Active(P + "Tutorial"));
			Assert.Equal(1, Time.timeScale);
			Assert.True(bgm.isPlaying);
			Harness.Tap(P.TrimEnd('/'), "ReturnClicked");
			Harness.Wait(3);
			Assert.Equal(0, Application.loadedLevel);
		}
		Assert.True(PlayerData.HasPassedTutorial((int)TutorialType.MarchForwardTutorial));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void FullPush_MovesRoadAhead_WinsPast300_SavesBest_AndGivesDailyReward()
	{
		Harness.StartGame();
		int diamonds = PlayerData.PlayerDiamond;
		Play(true);
		Transform bg = Harness.Find("GameScenes/MarchForward/Background").transform;
		float bgGap = bg.position.z - Ball.position.z;
		Harness.Hold(KeyCode.W, 1.3f);
		Assert.Matches("^[1-9][0-9]*m$", Harness.Text(P + "InGameMenu/Distance"));
		Assert.Equal((int)(Ball.position.z - 10) + "m", Harness.Text(P + "InGameMenu/Distance"));
		Harness.Hold(KeyCode.W, 3);
		Assert.True(Gm.BallMoved);
		// Entering segment 3 sent segment 2 (behind it) 16 m past the front one, with one trap on.
		Harness.Until(() => Ball.position.z > 52, 5);
		Assert.Equal(122, Harness.Find(Road + "Segment2").transform.position.z, 3);
		Assert.Equal("Segment2", Gm.GetFrontest().name);
		Assert.All(Enumerable.Range(0, 6), s => Assert.Equal(1, TrapsOn(s)));
		Assert.Equal(bgGap, bg.position.z - Ball.position.z, 2);
		Harness.Until(() => Gm.BallMoved && Speed == 0, 120);
		// Still for under 2 s: the round runs on; past 2 s it ends.
		Harness.Wait(1.8f);
		Assert.False(Harness.Active(P + "FinishMenu"));
		Harness.Wait(0.4f);
		Assert.True(Harness.Active(P + "FinishMenu"));
		Assert.False(Harness.Active(P + "InGameMenu"));
		int final = int.Parse(Harness.Text(P + "FinishMenu/FinalDistance"));
		Assert.InRange(final, 301, 500);
		Assert.Equal("target complete", Harness.Text(P + "FinishMenu/GameResult"));
		Assert.Equal("300", Harness.Text(P + "FinishMenu/TargetDistance"));
		Assert.Equal("0", Harness.Text(P + "FinishMenu/HistoryBest"));
		Assert.Equal(final, (int)PlayerPrefs.GetFloat("MF_HistoryBest"));
		// The reward pops half a second later; closing it adds one diamond and stamps the day.
		Harness.Wait(0.6f);
		Assert.True(Harness.Active("UIRoot/InGamePopUps/MiniReward"));
		Harness.Tap("UIRoot/InGamePopUps", "Close");
		Assert.False(Harness.Active("UIRoot/InGamePopUps/MiniReward"));
		Assert.Equal(diamonds + 1, PlayerData.PlayerDiamond);
		Assert.Equal(diamonds + 1, Platform.readCoins());
		Assert.True(PlayerData.GetLastMFTime() > 0);
		Assert.Contains("flurryEvent_GetRewardFromMini MF", AndroidActivity.Events);
		// A shorter round after a restart, pushed at an angle (W and A): the road's sides keep the ball on; lost, the best kept and shown.
		Harness.Tap(P.TrimEnd('/'), "RestartClicked");
		Assert.Equal(10, Harness.Find(Road + "Segment1").transform.position.z, 3);
		Input.SetKey(KeyCode.A, true);
		Harness.Hold(KeyCode.W, 0.5f);
		Input.SetKey(KeyCode.A, false);
		PushAndStop(1);
		Harness.Wait(2.2f);
		Assert.Equal(0.5f, Ball.position.y, 2);
		Assert.Equal("failed", Harness.Text(P + "FinishMenu/GameResult"));
		Assert.InRange(int.Parse(Harness.Text(P + "FinishMenu/FinalDistance")), 30, 299);
		Assert.Equal(final.ToString(), Harness.Text(P + "FinishMenu/HistoryBest"));
		Assert.Equal(final, (int)PlayerPrefs.GetFloat("MF_HistoryBest"));
		Harness.Wait(1);
		Assert.False(Harness.Active("UIRoot/InGamePopUps/MiniReward"));
		Assert.Equal(diamonds + 1, PlayerData.PlayerDiamond);
		// Pulled back and pushed again: control ends at the line first, so no road trigger is crossed twice and the road stays whole.
		Harness.Tap(P.TrimEnd('/'), "RestartClicked");
		Assert.False(Harness.Active(P + "FinishMenu"));
		Harness.Hold(KeyCode.W, 1.3f);
		Harness.Hold(KeyCode.S, 1);
		Harness.Hold(KeyCode.S, 1);
		Harness.Wait(1);
		Harness.Hold(KeyCode.W, 4.5f);
		Harness.Until(() => Harness.Active(P + "FinishMenu"), 120);
		Assert.Equal(0.5f, Ball.position.y, 2);
		Assert.InRange(int.Parse(Harness.Text(P + "FinishMenu/FinalDistance")), 30, 500);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void PauseResumeRestartAndReturn()
	{
		Harness.StartGame();
		Play(true);
		Harness.Hold(KeyCode.W, 0.5f);
		Harness.Tap(P.TrimEnd('/'), "PauseClicked");
		Assert.True(Harness.Active(P + "PauseMenu"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(((int)Gm.GetDistance()).ToString(), Harness.Text(P + "PauseMenu/Current"));
		Assert.Equal("300", Harness.Text(P + "PauseMenu/Target"));
		Assert.Equal("0", Harness.Text(P + "PauseMenu/Best"));
		float z = Ball.position.z;
		Harness.Wait(1);
		Assert.Equal(z, Ball.position.z);
		Harness.Tap(P.TrimEnd('/'), "ResumeClicked");
		Assert.False(Harness.Active(P + "PauseMenu"));
		Harness.Wait(0.5f);
		Assert.True(Ball.position.z > z);
		Harness.Tap(P.TrimEnd('/'), "PauseClicked");
		Harness.Tap(P.TrimEnd('/'), "RestartClicked");
		Assert.False(Harness.Active(P + "PauseMenu"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(10, Ball.position.z, 2);
		Assert.Equal("0m", Harness.Text(P + "InGameMenu/Distance"));
		Harness.Tap(P.TrimEnd('/'), "ReturnClicked");
		Harness.Wait(3);
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(GlobalData.FromGames);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void BackKeyAndFocusLossPause_OnlyWhileTheRoundRuns()
	{
		Harness.StartGame();
		Play(true);
		Harness.Hold(KeyCode.W, 0.5f);
		Harness.Hold(KeyCode.Escape, 0.1f);
		Assert.True(Harness.Active(P + "PauseMenu"));
		Harness.Hold(KeyCode.Escape, 0.1f);
		Assert.True(Harness.Active(P + "PauseMenu"));
		Assert.Equal(0, Time.timeScale);
		Harness.Tap(P.TrimEnd('/'), "ResumeClicked");
		Engine.SetFocus(false);
		Assert.True(Harness.Active(P + "PauseMenu"));
		Assert.Equal(0, Time.timeScale);
		Harness.Tap(P.TrimEnd('/'), "ResumeClicked");
		// Once the ball has stopped, the finish is near: pause is ignored, and after the finish too.
		PushAndStop(1);
		Harness.Tap(P.TrimEnd('/'), "PauseClicked");
		Assert.False(Harness.Active(P + "PauseMenu"));
		Harness.Wait(2.2f);
		Assert.True(Harness.Active(P + "FinishMenu"));
		Harness.Hold(KeyCode.Escape, 0.1f);
		Engine.SetFocus(false);
		Assert.False(Harness.Active(P + "PauseMenu"));
		Assert.Equal(1, Time.timeScale);
		Assert.Empty(Harness.Errors());
	}
}
