using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A mission level loaded from the map's level detail, then played by keys and touch.</summary>
public class LevelTests
{
	const string UI = "UIRoot/";
	static LevelGameManager G { get { return LevelGameManager.instance; } }
	static Transform Ball { get { return GameObject.FindGameObjectWithTag("Player").transform; } }
	static string Lives { get { return Harness.Text(UI + "InGameMenu/LifeNumber"); } }
	static string Sprite(string path) { return Harness.Find(UI + path).GetComponent<UISprite>().spriteName; }
	static void Tap(string path, string method) { Harness.Tap(path.StartsWith("UIRoot") ? path : UI + path, method); }
	static void Key(KeyCode key, float seconds = 0.02f) { Harness.Hold(key, seconds); }
	/// <summary>A fresh start with levels 1..cleared saved as cleared with the given stars each (and total); the main menu up.</summary>
	static string Start(int cleared = 0, int stars = 1, int cards = 2, int total = -1)
	{
		string file = Harness.Fresh();
		for (int i = 1; i <= cleared; i++) { PlayerData.Level_SetBest(i, 30); PlayerData.Level_SetStars(i, stars); }
		PlayerData.SetTotalStars(total < 0 ? cleared * stars : total);
		PlayerData.SetNextNotPlayed(cleared + 1);
		PlayerData.Level_SetCards(cards);
		PlayerPrefs.Save();
		return Harness.StartGame(3, file);
	}

	/// <summary>Play on the title (the map is up already after a level), a level on the map, Play in its level detail.</summary>
	static void Open(int level)
	{
		if (Harness.Active("UIRoot/Title")) Tap("UIRoot/Title", "Play");
		Harness.Wait(0.5f);
		Harness.Tap("UIRoot", "ShowLevelDetail", "UIRoot/MissionMenu/Map/Area" + ((level - 1) / 6 + 1) + "/Level" + level);
		Harness.Wait(0.5f);
		Tap("UIRoot/LevelDetail", "LoadLevel");
	}

	/// <summary>Open, then the loading scene, the level and (unless told not to) its fake loading bar.</summary>
	static void Play(int level, bool waitLoading = true)
	{
		Open(level);
		Harness.Until(() => Application.loadedLevelName == "Level");
		if (waitLoading) Harness.Until(() => !Harness.Active(UI + "FakeLoading"));
	}

	/// <summary>Rolls off the left edge and waits out the fall and the respawn.</summary>
	static void Fall()
	{
		Key(KeyCode.A, 1);
		Harness.Wait(3);
	}

	[Fact]
	public void LoadingTakesTheLevelInfoAndHandsOverToTheTutorialOrTheGame()
	{
		Start();
		Open(1);
		Harness.Until(() => Application.loadedLevelName == "loading" && Harness.Text("ProgressBar/Tips") != "");
		Assert.Equal(GlobalData.Tips[0], Harness.Text("ProgressBar/Tips"));
		Harness.Until(() => Application.loadedLevelName == "Level");
		Engine.Frame();
		// LevelInfo line of level 1: scene 2, 5 balls; only Level1 is kept; the fake bar holds time still.
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal("5", Lives);
		Assert.Single(Harness.Find("GameScenes").GetComponentsInChildren<FinishPoint>());
		Assert.NotNull(Harness.Find("GameScenes/Level1"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(GlobalData.Tips[0], Harness.Text(UI + "FakeLoading/ProgressBar/Tips"));
		// Loading done on a first level 1: the tutorial, the game waiting.
		Harness.Until(() => !Harness.Active(UI + "FakeLoading"));
		Assert.True(Harness.Active(UI + "TutorialInGame"));
		Key(KeyCode.W, 0.5f);
		Assert.Equal(0, Ball.position.z);
		Tap("TutorialInGame", "CloseWindow");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(BaseGameManager.GameState_Running, G.GameState);
		Assert.True(Harness.Find("AudioController/InGameBgm").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial_2"));
		// The slide hand follows and a touch of the screen hides it.
		Harness.Wait(0.6f);
		Assert.True(Harness.Active(UI + "SlideHand"));
		Input.SetMouseButton(0, true); Engine.Frame(); Input.SetMouseButton(0, false);
		Assert.False(Harness.Active(UI + "SlideHand"));

		// Back to the map and level 1 again: no tutorial, the game runs at once.
		Key(KeyCode.Escape);
		Tap("PauseMenu", "ReturnToMainMenu");
		Harness.Until(() => Application.loadedLevel == 0);
		Harness.Wait(3);
		Play(1);
		Assert.False(Harness.Active(UI + "TutorialInGame"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(BaseGameManager.GameState_Running, G.GameState);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void KeysAndTouchDriveTheBallEachLaunchCostsABallAndTheLadderTakesStars()
	{
		Start(1);
		Play(2);
		Assert.Equal("5", Lives);
		Key(KeyCode.W);
		Assert.Equal("4", Lives);
		Assert.True(Harness.Active(UI + "InGameMenu/Moved"));
		Harness.Wait(0.5f);
		float z = Ball.position.z;
		Assert.True(z > 0 && z < 0.2f && Ball.GetComponent<Rigidbody>().velocity == Vector3.zero, "stopped at " + z);
		// The ladder of level 2 (22, 32, 42, 52, 62 s) greys the last star after 22 s, the next after 32 s; the clock runs.
		string grey = "youXinei_JieSuan_XingXing_01";
		Harness.Wait(21);
		Assert.NotEqual(grey, Sprite("InGameMenu/StarZone/Star4"));
		Harness.Wait(1.5f);
		Assert.Equal(grey, Sprite("InGameMenu/StarZone/Star4"));
		Assert.NotEqual(grey, Sprite("InGameMenu/StarZone/Star3"));
		Harness.Wait(10);
		Assert.Equal(grey, Sprite("InGameMenu/StarZone/Star3"));
		Assert.NotEqual(grey, Sprite("InGameMenu/StarZone/Star2"));
		Assert.Equal("33", Harness.Text(UI + "InGameMenu/Second"));
		// D and A steer right and left, S brakes, Space boosts; none costs another ball.
		Rigidbody body = Ball.GetComponent<Rigidbody>();
		Key(KeyCode.D, 0.3f);
		float vx = body.velocity.x;
		Assert.True(Ball.position.x > 0.01f && vx > 0);
		Key(KeyCode.A, 0.3f);
		Assert.True(body.velocity.x < vx - 0.5f, "A: " + vx + " -> " + body.velocity);
		Key(KeyCode.W, 0.5f);
		float speed = body.velocity.magnitude;
		Key(KeyCode.S, 0.2f);
		Assert.True(body.velocity.magnitude < speed, "S: " + speed + " -> " + body.velocity);
		Key(KeyCode.Space);
		Assert.True(body.velocity.magnitude > 8, "Space: " + body.velocity);
		Assert.Equal("4", Lives);

		// On an iPhone a swipe up the screen pushes the ball on; a swipe in the top fifth does nothing.
		Start(1);
		Play(2);
		Application.platform = RuntimePlatform.IPhonePlayer;
		Action<float> swipe = y =>
		{
			Input.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(640, y) });
			Engine.Frame();
			for (int i = 1; i <= 5; i++) { Input.SetTouches(new Touch { phase = TouchPhase.Moved, position = new Vector2(640, y + 10 * i) }); Engine.Frame(); }
			Input.SetTouches();
		};
		swipe(600);
		Assert.Equal(Vector3.zero, Ball.GetComponent<Rigidbody>().velocity);
		Assert.Equal("5", Lives);
		swipe(300);
		Assert.True(Ball.GetComponent<Rigidbody>().velocity.z > 1);
		Assert.Equal("4", Lives);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void FallingRespawnsAtTheLastCheckpointThroughTheResetManager()
	{
		Start(1);
		Play(2);
		Key(KeyCode.W, 1);
		// Past the extra ball (+3, then gone) and the checkpoint (its hint shows).
		Assert.Equal("7", Lives);
		Assert.Equal("3", Harness.Text(UI + "InGameMenu/AddBallHint/AddNum"));
		Assert.True(Harness.Active(UI + "InGameMenu/CheckPointHint"));
		Harness.Wait(0.1f);
		Assert.Null(Harness.Find("GameScenes/Level2/ActiveObjects/AddBall"));
		// A piece a mechanism switched off is back on after the death (ResetManager re-enables and sends InGameReset).
		Harness.Find("GameScenes/Level2/ActiveObjects/FinishPoint").SetActive(false);
		Key(KeyCode.D, 1);
		Harness.Wait(3);
		Assert.Equal(new Vector3(0, 0.5f, 4), Ball.position);
		Assert.True(Harness.Active("GameScenes/Level2/ActiveObjects/FinishPoint"));
		Assert.Equal(BaseGameManager.GameState_Running, G.GameState);
		Assert.Equal("7", Lives);
		// The next launch costs a ball.
		Key(KeyCode.W);
		Assert.Equal("6", Lives);
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void OutOfBallsGivesTheGiftOnceThenNoBallWithVideoAddFiveAndGameOver()
	{
		Start(1);
		Play(2);
		for (int i = 0; i < 5; i++) Fall();
		// The fifth death: back at the start, time stopped, the gift add-five offered.
		Assert.Equal(new Vector3(0, 0.5f, 0), Ball.position);
		Assert.Equal("0", Lives);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Harness.Active(UI + "GiftAddFive"));
		Tap("GiftAddFive", "UseGift");
		Assert.Equal("5", Lives);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("AddFiveGifted"));
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerAddFive"));

		// Out again: NoBall this time, with no video button (videos are never ready); a delivered video reward gives a ball.
		for (int i = 0; i < 5; i++) Fall();
		Assert.False(Harness.Active(UI + "GiftAddFive"));
		Assert.True(Harness.Active(UI + "NoBall"));
		Assert.Equal("2", Harness.Text(UI + "NoBall/FreeCardNum"));
		Assert.Equal("0", Harness.Text(UI + "NoBall/AddFiveNum"));
		Assert.False(Harness.Active(UI + "NoBall/VideoReward"));
		AndroidActivity.UnitySendMessage("Platform", "videoReward", "");
		Assert.Equal("1", Lives);
		Assert.False(Harness.Active(UI + "NoBall"));
		Assert.Equal(1, Time.timeScale);

		// No add-five left: NoAddFive sells one for 5 diamonds and uses it.
		Fall();
		Tap("NoBall", "AddFive");
		Assert.True(Harness.Active(UI + "PopUps/NoAddFive"));
		Assert.Equal("500", Harness.Text(UI + "PopUps/NoAddFive/DiamondNum"));
		Tap("PopUps/NoAddFive", "Buy");
		Assert.False(Harness.Active(UI + "PopUps/NoAddFive"));
		Assert.Equal("5", Lives);
		Assert.Equal(495, PlayerData.GetDiamond());
		Assert.Equal(0, PlayerPrefs.GetInt("PlayerAddFive"));
		Assert.Equal(1, Time.timeScale);

		// Game over: times and level shown; a card from there restarts with unlimited balls.
		for (int i = 0; i < 5; i++) Fall();
		Tap("NoBall", "GameOver");
		Assert.True(Harness.Active(UI + "GameOverMenu"));
		Assert.Equal("2", Harness.Text(UI + "GameOverMenu/NowLevel"));
		Assert.Equal("0:00:00", Harness.Text(UI + "GameOverMenu/BestTime"));
		Assert.Contains("flurryEvent_LevelNoBall 2", AndroidActivity.Events);
		Tap("GameOverMenu", "UseFreeCardClicked");
		Assert.False(Harness.Active(UI + "GameOverMenu"));
		Assert.Equal("5", Lives);
		Assert.Equal(Color.green, Harness.Find(UI + "InGameMenu/LifeNumber").GetComponent<UILabel>().color);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerCards"));
		Fall();
		Assert.Equal("5", Lives);
		Assert.False(Harness.Active(UI + "NoBall"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void FinishSavesStarsAndBestAddsOnlyTheGainAndNextLevelOpensTheLadderPage()
	{
		Start();
		Play(1);
		Tap("TutorialInGame", "CloseWindow");
		// A slow first clear (between 21 and 31 s): four stars, the rate pop-up, level 2 unlocked.
		Key(KeyCode.W);
		Harness.Wait(22);
		Key(KeyCode.W, 1);
		Harness.Wait(6);
		string lit = "guanQia_LiangXingXing_01";
		Assert.True(Harness.Active(UI + "FinishMenu"));
		Assert.Equal("1", Harness.Text(UI + "FinishMenu/LevelNum"));
		Assert.Equal(new[] { lit, lit, lit, lit }, new[] { 0, 1, 2, 3 }.Select(i => Sprite("FinishMenu/Star" + i)));
		Assert.NotEqual(lit, Sprite("FinishMenu/Star4"));
		Assert.StartsWith("0:25:", Harness.Text(UI + "FinishMenu/CurrentTime"));
		Assert.True(Harness.Active(UI + "PopUps/Rate"));
		Assert.Equal(4, PlayerPrefs.GetInt("Level_Stars1"));
		Assert.Equal(4, PlayerPrefs.GetInt("PlayerStars"));
		Assert.InRange(PlayerPrefs.GetFloat("Level_HB1"), 25, 26);
		Assert.Equal(2, PlayerPrefs.GetInt("NextNotPlayed"));
		Key(KeyCode.Escape);
		Assert.False(Harness.Active(UI + "PopUps/Rate"));
		Assert.True(Harness.Active(UI + "FinishMenu"));

		// Restart and a fast clear: five stars, a better best, the total raised by the one star gained; no rate pop-up.
		Tap("FinishMenu", "RestartClicked");
		Assert.False(Harness.Active(UI + "FinishMenu"));
		Assert.Equal(new Vector3(0, 0.5f, 0), Ball.position);
		Assert.Equal("5", Lives);
		Key(KeyCode.W, 1);
		Harness.Wait(6);
		Assert.Equal(lit, Sprite("FinishMenu/Star4"));
		Assert.False(Harness.Active(UI + "PopUps/Rate"));
		Assert.Equal(5, PlayerPrefs.GetInt("Level_Stars1"));
		Assert.Equal(5, PlayerPrefs.GetInt("PlayerStars"));
		Assert.InRange(PlayerPrefs.GetFloat("Level_HB1"), 3, 4);

		// Next level: level 2 opens on its time ladder, where a free card can be taken.
		Tap("FinishMenu", "NextLevel");
		Harness.Until(() => Application.loadedLevelName == "loading");
		Harness.Until(() => Application.loadedLevelName == "Level" && !Harness.Active(UI + "FakeLoading"));
		Assert.Equal(2, G.NowLevel);
		Assert.True(Harness.Active(UI + "TimeLadderPage"));
		Assert.Equal("2", Harness.Text(UI + "TimeLadderPage/MissionNum"));
		Assert.Equal("2", Harness.Text(UI + "TimeLadderPage/CardNum"));
		Assert.Equal("1:02", Harness.Text(UI + "TimeLadderPage/Time0"));
		Assert.Equal(BaseGameManager.GameState_Pause, G.GameState);
		Tap("TimeLadderPage", "UseCard");
		Assert.False(Harness.Active(UI + "TimeLadderPage"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerCards"));
		Key(KeyCode.W);
		Assert.Equal("5", Lives);
		Assert.Empty(Harness.Errors());
	}

	[Theory]
	[InlineData(15, false)]
	[InlineData(19, true)]
	public void NextLevelCrossesIntoTheNextAreaOnlyWithItsStars(int total, bool crosses)
	{
		// Levels 1-11 cleared; a five-star clear of level 12 makes 20 or 24 stars, area 3 wants 24.
		Start(11, 1, total: total);
		Play(12);
		Key(KeyCode.W, 1);
		Harness.Wait(6);
		Assert.Equal(total + 5, PlayerPrefs.GetInt("PlayerStars"));
		Tap("FinishMenu", "NextLevel");
		Harness.Wait(1);
		Assert.Equal(crosses ? 2 : 0, Application.loadedLevel);
		if (crosses)
		{
			Harness.Until(() => !Harness.Active(UI + "FakeLoading"));
			Assert.Equal(13, G.NowLevel);
			Assert.Equal("7", Lives);
			Assert.True(Harness.Active(UI + "TimeLadderPage"));
		}
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void EveryLevelOfTheDataIsInTheSceneSoLevelThreeLeadsOnToFour()
	{
		Start(2);
		Play(3);
		Key(KeyCode.W, 1);
		Harness.Wait(6);
		Tap("FinishMenu", "NextLevel");
		Harness.Until(() => Application.loadedLevelName == "loading");
		Harness.Until(() => Application.loadedLevelName == "Level" && !Harness.Active(UI + "FakeLoading"));
		Assert.Equal(4, G.NowLevel);
		Assert.NotNull(Harness.Find("GameScenes/Level4"));
		Tap("TimeLadderPage", "CloseWindow");
		Key(KeyCode.W, 1);
		Harness.Wait(6);
		Assert.Equal("4", Harness.Text(UI + "FinishMenu/LevelNum"));
		Assert.Equal(5, PlayerPrefs.GetInt("Level_Stars4"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void TheFirstClearOfLevelTenOffersTheBigSale()
	{
		Start(9, 3);
		Play(10);
		Key(KeyCode.W, 1);
		Harness.Wait(6);
		Assert.True(Harness.Active(UI + "BigSaleMenu"));
		Assert.Equal("4.99$", Harness.Text(UI + "BigSaleMenu/BuyButton/Label"));
		Assert.Equal(1, PlayerPrefs.GetInt("FinishTen"));
		Tap("BigSaleMenu", "Hide");
		Tap("FinishMenu", "RestartClicked");
		Key(KeyCode.W, 1);
		Harness.Wait(6);
		Assert.True(Harness.Active(UI + "FinishMenu"));
		Assert.False(Harness.Active(UI + "BigSaleMenu"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void PauseResumeFreeCardBackKeyFocusRestartAndReturn()
	{
		string file = Start(1);
		Play(2, false);
		// While the loading bar runs, the back key and a focus loss do nothing.
		Key(KeyCode.Escape);
		Engine.SetFocus(false);
		Assert.False(Harness.Active(UI + "PauseMenu"));
		Harness.Until(() => !Harness.Active(UI + "FakeLoading"));
		Key(KeyCode.W);
		Assert.Equal("4", Lives);
		// Back pauses, back again resumes.
		Key(KeyCode.Escape);
		Assert.True(Harness.Active(UI + "PauseMenu"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("2", Harness.Text(UI + "PauseMenu/MissionNumber"));
		Assert.Equal("2", Harness.Text(UI + "PauseMenu/FreeCardNumber"));
		Key(KeyCode.Escape);
		Assert.False(Harness.Active(UI + "PauseMenu"));
		Assert.Equal(1, Time.timeScale);
		// A free card from the pause menu: unlimited balls; a second one is refused with a pop-up the back key closes first.
		Tap("InGameMenu", "Pause");
		Tap("PauseMenu", "UseCard");
		Assert.Equal("1", Harness.Text(UI + "PauseMenu/FreeCardNumber"));
		Assert.Equal(Color.green, Harness.Find(UI + "InGameMenu/LifeNumber").GetComponent<UILabel>().color);
		Tap("PauseMenu", "UseCard");
		Assert.True(Harness.Active(UI + "PopUps/CardUsing"));
		Key(KeyCode.Escape);
		Assert.False(Harness.Active(UI + "PopUps/CardUsing"));
		Assert.True(Harness.Active(UI + "PauseMenu"));
		Key(KeyCode.Escape);
		Fall();
		Key(KeyCode.W);
		Assert.Equal("4", Lives);
		// Losing focus saves and pauses.
		Engine.SetFocus(false);
		Engine.Frame();
		Assert.True(Harness.Active(UI + "PauseMenu"));
		Assert.Contains("\tPlayerCards\t1", File.ReadAllText(file));
		Tap("PauseMenu", "Resume");
		Assert.Equal(1, Time.timeScale);
		// Restart from the pause menu: back at the start, balls reloaded, the card still on.
		Harness.Wait(1);
		Tap("InGameMenu", "Pause");
		Tap("PauseMenu", "RestartClicked");
		Assert.False(Harness.Active(UI + "PauseMenu"));
		Assert.Equal(new Vector3(0, 0.5f, 0), Ball.position);
		Assert.Equal("5", Lives);
		Assert.Equal("00", Harness.Text(UI + "InGameMenu/Second"));
		Assert.True(G.FreeCardUsing);
		// Return: the map again.
		Tap("InGameMenu", "Pause");
		Tap("PauseMenu", "ReturnToMainMenu");
		Harness.Until(() => Application.loadedLevel == 0);
		Harness.Wait(3);
		Assert.True(Harness.Active("UIRoot/MissionMenu"));
		Assert.Empty(Harness.Errors());
	}

	[Fact]
	public void WithNoCardLeftThePopUpLeadsToTheStore()
	{
		Start(1, cards: 0);
		Play(2);
		Tap("InGameMenu", "Pause");
		Tap("PauseMenu", "UseCard");
		Assert.True(Harness.Active(UI + "PopUps/NoCard"));
		Tap("PopUps", "GoToCardStore");
		Assert.Equal(3, GlobalData.NextItem);
		Harness.Until(() => Application.loadedLevel == 0);
		Harness.Wait(3);
		Assert.True(Harness.Active("UIRoot/StoreMenu"));
		Assert.Equal(new Vector3(0, 450, 0), Harness.Find("UIRoot/StoreMenu/Items").transform.localPosition);
		Assert.Empty(Harness.Errors());
	}
}
