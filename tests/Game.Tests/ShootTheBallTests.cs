using System;
using UnityEngine;
using Xunit;

/// <summary>Shoot the Ball, from the main menu's mini-game page: scoring zones, balls, the countdown,
/// the finish with best score and daily reward, pause, the back key, focus loss and the tutorial.</summary>
public class ShootTheBallTests
{
	const string G = "GameScenes/ShootTheBall/", C = "UIRoot/Panels/ShootTheBallPanel/ShootMenuController", M = C + "/";
	static bool tutorialShown;

	/// <summary>Starts the app, opens the mini games and plays Shoot the Ball; a tutorial that shows
	/// (with time stopped) is closed by a tap.</summary>
	static string Play(string prefs = null, Action whileLoading = null)
	{
		prefs = Harness.StartGame(3, prefs);
		Harness.Tap("UIRoot", "MiniClicked");
		Harness.Wait(0.5f);
		Harness.Tap("UIRoot/LittleGameMenu", "StartLittleGame3");
		Harness.Wait(1);
		Assert.NotNull(ShootGameManager.instance);
		if (whileLoading != null) whileLoading();
		Harness.Wait(3);
		if (tutorialShown = Harness.Active(M + "Tutorial"))
		{
			Assert.Equal(0f, Time.timeScale);
			Harness.Tap(M + "Tutorial", "CloseWindow");
			Assert.Equal("1:01", Text("InGameMenu/Time"));
		}
		Assert.Equal(1f, Time.timeScale);
		return prefs;
	}

	static string Text(string label) { return Harness.Text(M + label); }
	static Transform ScoreBall(int n) { return Harness.Find(G + "NeedResetObjects/ScoreBall" + n).transform; }
	/// <summary>A shot: the player's ball, turned by a tap on a side key and rolled on with W; it goes off the field and costs a ball.</summary>
	static void Shoot(KeyCode turn, float seconds) { Harness.Hold(turn, seconds); Harness.Hold(KeyCode.W, 1); }
	/// <summary>The shot aimed at score ball n (multiple n) knocks it down its lane and scores: ball 1 to the zone worth 1, ball 2 to the one worth 5.</summary>
	static void Hit(int n)
	{
		string score = Text("InGameMenu/Score");
		Shoot(n == 2 ? KeyCode.D : KeyCode.A, 0.26f);
		Harness.Until(() => Text("InGameMenu/Score") != score, 6);
	}
	/// <summary>Rolls the player's ball forward into the middle zone, over and over, until all balls are spent.</summary>
	static void LoseAllBalls() { Harness.Hold(KeyCode.W, 11); }

	[Fact]
	public void ScoreBallInAZoneAddsScoreTimesMultipleAndGoesBack()
	{
		Play();
		Hit(2);
		Assert.Equal("10", Text("InGameMenu/Score"));
		Assert.True(Vector3.Distance(new Vector3(4, 0.5f, 4), ScoreBall(2).position) < 0.05f);
		Assert.True(Harness.Active(G + "EventCam"));
		Hit(1);
		Assert.Equal("11", Text("InGameMenu/Score"));
		Assert.True(Vector3.Distance(new Vector3(-4, 0.5f, 4), ScoreBall(1).position) < 0.05f);
		// A ball knocked off the field (by a shot a little less turned) comes back too, with no points.
		Shoot(KeyCode.A, 0.2f);
		Harness.Until(() => ScoreBall(1).position.y < -4, 5);
		Harness.Wait(0.5f);
		Assert.True(Vector3.Distance(new Vector3(-4, 0.5f, 4), ScoreBall(1).position) < 0.05f);
		Assert.Equal("11", Text("InGameMenu/Score"));
		Assert.False(Harness.Active(G + "EventCam"));
		Assert.Equal("2", Text("InGameMenu/Life"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void PlayerBallInAZoneRespawnsAndCostsABallAndTheLastBallEndsTheRound()
	{
		Play();
		Transform ball = GameObject.FindGameObjectWithTag("Player").transform;
		Harness.Hold(KeyCode.W, 2.5f);
		Assert.Equal("4", Text("InGameMenu/Life"));
		Assert.Equal("0", Text("InGameMenu/Score"));
		Assert.True(ball.position.z < 3);
		LoseAllBalls();
		Assert.True(Harness.Active(M + "FinishMenu"));
		Assert.False(Harness.Active(M + "InGameMenu"));
		Assert.Equal("0", Text("InGameMenu/Life"));
		Assert.Equal("failed", Text("FinishMenu/Result"));
		Assert.Equal("10", Text("FinishMenu/Target"));
		// The countdown stops with the round.
		string time = Text("InGameMenu/Time");
		Harness.Wait(61);
		Assert.Equal(time, Text("InGameMenu/Time"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void TheCountdownEndsTheRoundAndPauseIsRefusedInTheLastSecond()
	{
		Play();
		Harness.Wait(30);
		Assert.Equal("0:31", Text("InGameMenu/Time"));
		Harness.Wait(30.2f);
		Assert.Equal("0:01", Text("InGameMenu/Time"));
		Harness.Tap(C, "PauseClicked");
		Assert.False(Harness.Active(M + "PauseMenu"));
		Assert.False(Harness.Active(M + "FinishMenu"));
		Harness.Wait(1);
		Assert.Equal("0:00", Text("InGameMenu/Time"));
		Assert.True(Harness.Active(M + "FinishMenu"));
		Assert.Equal("failed", Text("FinishMenu/Result"));
	}

	[Fact]
	public void TenPointsWinTheBestIsSavedOnlyWhenBeatenAndTheMiniRewardComesOnceADay()
	{
		Play();
		int diamonds = PlayerData.PlayerDiamond, lives = PlayerPrefs.GetInt("PlayerLifes");
		Hit(2);
		LoseAllBalls();
		Assert.Equal("target complete", Text("FinishMenu/Result"));
		Assert.Equal("10", Text("FinishMenu/Best"));
		Assert.Equal(10, PlayerPrefs.GetInt("STB_HistoryBest"));
		Harness.Wait(0.5f);
		Assert.True(Harness.Active("UIRoot/InGamePopUps/MiniReward"));
		Harness.Tap("UIRoot/InGamePopUps", "Close");
		Assert.False(Harness.Active("UIRoot/InGamePopUps/MiniReward"));
		Assert.Equal(diamonds + 1, PlayerData.PlayerDiamond);
		Assert.Equal(lives, PlayerPrefs.GetInt("PlayerLifes"));
		// Fewer points keep the best.
		Harness.Tap(C, "RestartClicked");
		Hit(1);
		LoseAllBalls();
		Assert.Equal("failed", Text("FinishMenu/Result"));
		Assert.Equal("10", Text("FinishMenu/Best"));
		Assert.Equal(10, PlayerPrefs.GetInt("STB_HistoryBest"));
		// A new best the same day: no second reward.
		Harness.Tap(C, "RestartClicked");
		Hit(2);
		Hit(1);
		LoseAllBalls();
		Assert.Equal("target complete", Text("FinishMenu/Result"));
		Assert.Equal("11", Text("FinishMenu/Best"));
		Assert.Equal(11, PlayerPrefs.GetInt("STB_HistoryBest"));
		Harness.Wait(1);
		Assert.False(Harness.Active("UIRoot/InGamePopUps/MiniReward"));
		// The next day (a round paused overnight) it comes again.
		Harness.Tap(C, "RestartClicked");
		Harness.Tap(C, "PauseClicked");
		Harness.Wait(24 * 3600);
		Harness.Tap(C, "ResumeClicked");
		Hit(2);
		LoseAllBalls();
		Harness.Wait(0.5f);
		Assert.True(Harness.Active("UIRoot/InGamePopUps/MiniReward"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void PauseResumeRestartAndReturn()
	{
		Play();
		Harness.Tap(C, "PauseClicked");
		Assert.True(Harness.Active(M + "PauseMenu"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("0", Text("PauseMenu/Best"));
		Assert.Equal("10", Text("PauseMenu/Target"));
		string time = Text("InGameMenu/Time");
		Harness.Wait(2);
		Assert.Equal(time, Text("InGameMenu/Time"));
		Harness.Tap(C, "ResumeClicked");
		Assert.False(Harness.Active(M + "PauseMenu"));
		Assert.Equal(1f, Time.timeScale);
		Hit(2);
		Harness.Hold(KeyCode.W, 2.5f);
		Assert.Equal("3", Text("InGameMenu/Life"));
		Harness.Tap(C, "PauseClicked");
		Assert.Equal("10", Text("PauseMenu/Current"));
		// Restart gives one extra ball, which the respawn of the player's ball takes back.
		Harness.Tap(C, "RestartClicked");
		Assert.False(Harness.Active(M + "PauseMenu"));
		Assert.Equal("5", Text("InGameMenu/Life"));
		Assert.Equal("0", Text("InGameMenu/Score"));
		Assert.Equal("1:01", Text("InGameMenu/Time"));
		Harness.Wait(1.5f);
		Assert.Equal("1:00", Text("InGameMenu/Time"));
		Harness.Tap(C, "ReturnClicked");
		Harness.Wait(2);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void TheBackKeyAndLosingFocusPauseButNotWhileLoading()
	{
		Play(null, () => Engine.SetFocus(false));
		Assert.False(Harness.Active(M + "PauseMenu"));
		Engine.SetFocus(false);
		Harness.Wait(0.1f);
		Assert.True(Harness.Active(M + "PauseMenu"));
		Assert.Equal(0f, Time.timeScale);
		Harness.Tap(C, "ResumeClicked");
		Harness.Hold(KeyCode.Escape, 0.1f);
		Assert.True(Harness.Active(M + "PauseMenu"));
		Harness.Hold(KeyCode.Escape, 0.1f);
		Assert.True(Harness.Active(M + "PauseMenu"));
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void TheTutorialShowsOnTheFirstThreePlays()
	{
		string prefs = null;
		for (int play = 1; play <= 4; play++)
		{
			prefs = Play(prefs);
			Assert.Equal(play <= 3, tutorialShown);
		}
	}
}
