/*
 * These tests drive the main menu scene through Harness and check what it shows, what it stores in
 * PlayerPrefs and PlayerData, and the calls it makes to AndroidActivity. Each test starts from
 * Harness.Fresh, seeds prefs through PlayerData, saves them and starts the game. It then taps UI
 * objects by path and method name and checks which objects are active, their labels and sprites,
 * and the stored values. Some tests restart mid-test by passing the same file string back to
 * Harness.StartGame, so the prefs written by the first run carry into the second. ReturnFromGame
 * stands in for a game scene that hands control back to the menu.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Start, title, mission map, level detail, settings, help, tutorials, back key, return from a game.</summary>
public class MainMenuTests
{
	/// <summary>
	/// Map ends with a slash so area and level names can be appended directly; Map.TrimEnd('/')
	/// gives the path of the map object itself.
	/// </summary>
	const string R = "UIRoot", Map = "UIRoot/MissionMenu/Map/";

	/// <summary>Prefs as an earlier run left them, then the app started on them.</summary>
	static string StartWith(Action seed, float seconds = 1)
	{
		// Fresh must come before seed so the seed writes onto a reset store; the returned string
		// is what later restarts pass back.
		string file = Harness.Fresh();
		seed();
		// Without this Save, the seeded values might not be what the started app reads.
		PlayerPrefs.Save();
		// The one-second default matches the launch wait: the first test shows the title still
		// hidden on the first frame and visible after one second.
		return Harness.StartGame(seconds, file);
	}
	/// <summary>
	/// A null seed becomes a no-op so callers can just write ToMap(). The 0.3 s wait lets the title
	/// close and the mission map open.
	/// </summary>
	static string ToMap(Action seed = null) { string f = StartWith(seed ?? (() => { })); Harness.Tap(R + "/Title", "Play"); Harness.Wait(0.3f); return f; }
	static T Get<T>(string path) where T : Component { return Harness.Find(path).GetComponent<T>(); }
	static bool Enabled(string path) { return Get<UIButton>(path).isEnabled; }
	static bool Music { get { return AudioController.instance.IsAudioPlaying(AudioType.MainMenuBgm); } }
	static void NoErrors() { Assert.Empty(Harness.Errors()); }

	[Fact]
	public void FirstRunSeedsDefaultsShowsTitleAfterLaunchWaitAndPlayOpensTheMap()
	{
		// Loads scene 0 directly for a single frame instead of calling StartGame, so the state can
		// be seen before the launch wait ends.
		string file = Harness.Fresh();
		Engine.LoadScene(0);
		Engine.Frame();
		Assert.False(Harness.Active(R + "/Title"));
		Assert.Empty(AndroidActivity.Notifications);
		Assert.Equal(500, PlayerData.PlayerDiamond);
		Assert.Equal(2, PlayerData.PlayerCard);
		// The range from 47.9 to 48 hours allows for the time that passed between seeding the sale
		// end and this check.
		Assert.InRange((PlayerData.SaleEndDate - DateTime.Now).TotalHours, 47.9, 48);
		Harness.Wait(1);
		Assert.True(Harness.Active(R + "/Title"));
		// One second has passed since launch, so the 48-hour timer now reads 47:59.
		Assert.StartsWith("47:59:", Harness.Text(R + "/Title/BigSaleTime"));
		Assert.Equal(new[] { 1, 2, 3 }, AndroidActivity.Notifications.Keys.OrderBy(k => k));
		Assert.True(Music);
		Harness.Tap(R + "/Title", "Play");
		Harness.Wait(0.3f);
		Assert.False(Harness.Active(R + "/Title"));
		Assert.True(Harness.Active(R + "/MissionMenu"));
		Assert.True(Enabled(Map + "Area1/Level1"));
		Assert.False(Enabled(Map + "Area1/Level2"));
		Assert.Equal("500", Harness.Text(R + "/PlayerDataDisplay/Diamonds"));
		NoErrors();
		// The daily flag is reset on a new day.
		PlayerPrefs.SetInt("CurrentTime", 20000101);
		PlayerData.SetHasGetReward(true);
		PlayerPrefs.Save();
		Harness.StartGame(1, file);
		Assert.False(PlayerData.HasGetReward);
		Assert.Equal(int.Parse(DateTime.Now.ToString("yyyyMMdd")), PlayerPrefs.GetInt("CurrentTime"));
	}

	[Fact]
	public void MissionMapOpensAreasByStarsOrDiamondsAndShowsLevels()
	{
		ToMap(() =>
		{
			// Stars per level for levels 1 to 6 add up to 3+1+2+2+2+2 = 12, which matches
			// SetTotalStars(12). Level 7 is the first level of area 2.
			int[] stars = { 3, 1, 2, 2, 2, 2 };
			for (int l = 1; l <= 6; l++) { PlayerData.Level_SetBest(l, 30); PlayerData.Level_SetStars(l, stars[l - 1]); }
			PlayerData.SetTotalStars(12);
			PlayerData.SetNextNotPlayed(7);
		});
		Assert.Equal("LevelA", Get<LevelButton>(Map + "Area1/Level1").BG.spriteName);
		// Level 2 has one star, so only the first of its five sprites is the lit one.
		Assert.Equal(new[] { "guanKa_XingXing_01", "guanQia_MiaoBianHeiXingXing", "guanQia_MiaoBianHeiXingXing", "guanQia_MiaoBianHeiXingXing", "guanQia_MiaoBianHeiXingXing" },
			Get<LevelButton>(Map + "Area1/Level2").Stars.Select(s => s.spriteName));
		Assert.Equal("12/30", Harness.Text(Map + "Area1/StarNum"));
		// Area 2 by stars: level 7 open, level 8 locked until 7 is finished; area 3 still wants 24 stars.
		Assert.False(Harness.Active(Map + "Area2/UnLock"));
		Assert.True(Enabled(Map + "Area2/Level7"));
		Assert.False(Enabled(Map + "Area2/Level8"));
		Assert.Equal("12/24", Harness.Text(Map + "Area3/UnLock/Condition"));
		// The mark on the first level not played; the map scrolled to its row, the background along.
		Assert.True(Harness.Active(Map + "Area2/Level7/LevelMark"));
		// The map is scrolled to y 450 for level 7's row. The background follows at -600 + 450 ×
		// 1120 / 3950 ≈ -472.41.
		Assert.Equal(450, Harness.Find(Map.TrimEnd('/')).transform.localPosition.y, 3);
		Assert.Equal(-600 + 450 * 1120f / 3950, Harness.Find(R + "/MissionMenu/ScrollBG").transform.localPosition.y, 2);
		// Tapping level 2 moves the mark there, so it is found under Level2.
		Harness.Tap(R, "ShowLevelDetail", Map + "Area1/Level2");
		Assert.NotNull(Harness.Find(Map + "Area1/Level2/LevelMark"));
		// Area 3 bought with diamonds through the unlock pop-up.
		Harness.Tap(Map + "Area3", "PopUpConfirmWindow");
		// Area 3 costs 100, so the default 500 diamonds become 400.
		Assert.Equal("100", Harness.Text(R + "/PopUpWindow/AreaUnlock/Cost"));
		Harness.Tap(R + "/PopUpWindow/AreaUnlock", "ConfirmToUnlock");
		Assert.Equal(400, PlayerData.PlayerDiamond);
		Assert.True(PlayerData.GetAreaUnLockType(3));
		Assert.True(Enabled(Map + "Area3/Level18"));
		Assert.False(Harness.Active(Map + "Area3/UnLock"));
		// Area 10 charges areas 4 to 10 (2100): short, so the need-more-diamond pop-up shows the shortfall.
		Harness.Tap(Map + "Area10", "PopUpConfirmWindow");
		Assert.Equal("2100", Harness.Text(R + "/PopUpWindow/AreaUnlock/Cost"));
		Harness.Tap(R + "/PopUpWindow/AreaUnlock", "ConfirmToUnlock");
		Assert.False(Harness.Active(R + "/PopUpWindow/AreaUnlock"));
		Assert.Equal("1700", Harness.Text(R + "/PopUpWindow/NeedMoreDiamond/Num"));
		// A failed purchase spends nothing and unlocks no area, not even area 4.
		Assert.Equal(400, PlayerData.PlayerDiamond);
		Assert.False(PlayerData.GetAreaUnLockType(4));
		NoErrors();
	}

	[Fact]
	public void LevelDetailShowsTheLadderAndPlayLoadsTheLevel()
	{
		// A best time of 35 and 2 stars are seeded for level 1, which the detail page reflects.
		ToMap(() => { PlayerData.Level_SetBest(1, 35); PlayerData.Level_SetStars(1, 2); });
		Harness.Tap(R, "ShowLevelDetail", Map + "Area1/Level1");
		Harness.Wait(0.3f);
		Assert.True(Harness.Active(R + "/LevelDetail"));
		// The time ladder runs from 1:01 down to 0:21 in 10-second steps.
		Assert.Equal(new[] { "1:01", "0:51", "0:41", "0:31", "0:21" }, Enumerable.Range(1, 5).Select(i => Harness.Text(R + "/LevelDetail/Time" + i)));
		// Two stars light the first two of the five sprites.
		Assert.Equal(new[] { "guanQia_LiangXingXing_01", "guanQia_LiangXingXing_01", "guanQia_HeiXingXing_01", "guanQia_HeiXingXing_01", "guanQia_HeiXingXing_01" },
			Enumerable.Range(1, 5).Select(i => Get<UISprite>(R + "/LevelDetail/Star" + i).spriteName));
		Assert.Equal(0.72f, Get<UIProgressBar>(R + "/LevelDetail/Best").value, 3);
		Assert.Equal("2", Harness.Text(R + "/LevelDetail/Cards"));
		Harness.Tap(R + "/LevelDetail", "LoadLevel");
		// Waits at most two seconds for the loading scene before the globals set by LoadLevel are
		// checked.
		Harness.Until(() => Application.loadedLevelName == "loading", 2);
		Assert.Equal(1, GlobalData.NextLoadedLevel);
		Assert.Equal(GameType.Mission, GlobalData.LastPlayedGameType);
		Assert.False(GlobalData.StartWithCard || GlobalData.FromPreLevel);
		// One more frame lets the loading scene put up its first tip.
		Engine.Frame();
		Assert.Equal(GlobalData.Tips[0], Harness.Text("ProgressBar/Tips"));
		Assert.Equal(5, GlobalData.LevelBallLimit);
		NoErrors();
		// Free play spends a card.
		ToMap();
		Harness.Tap(R, "ShowLevelDetail", Map + "Area1/Level1");
		Harness.Wait(0.3f);
		Harness.Tap(R + "/LevelDetail", "FreePlay");
		Assert.Equal(1, PlayerPrefs.GetInt("PlayerCards"));
		Harness.Until(() => Application.loadedLevelName == "loading", 2);
		Assert.True(GlobalData.StartWithCard);
	}

	[Fact]
	public void SettingsPersistAndDriveMusicAndNotifications()
	{
		// An empty seed leaves the default settings, with music and notifications on.
		string file = StartWith(() => { });
		Harness.Tap(R, "SettingClicked");
		Assert.True(Get<UIToggle>(R + "/SettingMenu/Music").value && Get<UIToggle>(R + "/SettingMenu/Notification").value);
		Assert.Contains("UIRoot/SettingMenu/Title: SettingMenu", Harness.Labels());
		Assert.Contains("UIRoot/SettingMenu/Music: toggle on", Harness.Labels());
		// A click flips a toggle; music and sound apply at once.
		Harness.Tap(R + "/SettingMenu/Music", "OnClick");
		Assert.False(Music);
		Assert.Contains("UIRoot/SettingMenu/Music: toggle off", Harness.Labels());
		Harness.Tap(R + "/SettingMenu/Notification", "OnClick");
		Harness.Tap(R + "/SettingMenu/Sound", "OnClick");
		Assert.False(PlayerData.SoundOn);
		Harness.Tap(R + "/SettingMenu", "CloseWindow");
		Assert.False(Harness.Active(R + "/SettingMenu"));
		// Notifications are off when the window closes, so none are scheduled.
		Assert.Empty(AndroidActivity.Notifications);
		// A restart keeps them: no music, no notifications; turning both on again.
		Harness.StartGame(1, file);
		Assert.False(Music);
		Assert.Empty(AndroidActivity.Notifications);
		Harness.Tap(R, "SettingClicked");
		Assert.False(Get<UIToggle>(R + "/SettingMenu/Sound").value || Get<UIToggle>(R + "/SettingMenu/Music").value || Get<UIToggle>(R + "/SettingMenu/Notification").value);
		Harness.Tap(R + "/SettingMenu/Music", "OnClick");
		Assert.True(Music);
		Harness.Tap(R + "/SettingMenu/Notification", "OnClick");
		Harness.Tap(R + "/SettingMenu", "CloseWindow");
		// Turning notifications back on and closing the window schedules keys 1 to 3 again and
		// stores IfNotify as 1.
		Assert.Equal(new[] { 1, 2, 3 }, AndroidActivity.Notifications.Keys.OrderBy(k => k));
		Assert.Equal(1, PlayerPrefs.GetInt("IfNotify"));
		NoErrors();
	}

	[Fact]
	public void HelpPageAndTutorialHighlights()
	{
		string file = StartWith(() => { });
		// Opening help marks tutorial 2 as passed.
		Harness.Tap(R, "HelpClicked");
		Assert.True(Harness.Active(R + "/TutorialPage"));
		Assert.True(PlayerData.HasPassedTutorial(2));
		Harness.Tap(R + "/TutorialPage", "CloseWindow");
		Assert.False(Harness.Active(R + "/TutorialPage"));
		// First level highlighted until level 1 is tapped.
		Harness.Tap(R + "/Title", "Play");
		Harness.Wait(0.3f);
		Assert.True(Harness.Active(Map + "Area1/Level1/FirstInHighLight"));
		Assert.False(Harness.Active(R + "/RelativeStaticPage/Mini/HighLight"));
		Harness.Tap(R, "ShowLevelDetail", Map + "Area1/Level1");
		Assert.False(Harness.Active(Map + "Area1/Level1/FirstInHighLight"));
		Assert.True(PlayerData.HasPassedTutorial(0));
		// Once a level was played, the mini-game button is highlighted until pressed.
		PlayerData.SetLevelModePlayed(true);
		PlayerPrefs.Save();
		Harness.StartGame(1, file);
		Harness.Tap(R + "/Title", "Play");
		Harness.Wait(0.3f);
		Assert.False(Harness.Active(Map + "Area1/Level1/FirstInHighLight"));
		Assert.True(Harness.Active(R + "/RelativeStaticPage/Mini/HighLight"));
		Assert.False(Harness.Active(R + "/RelativeStaticPage/Mini/Label"));
		Harness.Tap(R, "MiniClicked");
		Assert.True(Harness.Active(R + "/LittleGameMenu"));
		Assert.False(Harness.Active(R + "/RelativeStaticPage/Mini/HighLight"));
		Assert.True(PlayerData.HasPassedTutorial(1));
		NoErrors();
		// Very small screens ban the mini games.
		try
		{
			// The finally block puts the screen back to 1280x720 even if an assertion fails, so
			// the small size does not carry on.
			Screen.width = 240; Screen.height = 320;
			// ToMap begins with Fresh, so the passed tutorial 1 checked below is expected to come
			// from this small-screen start.
			ToMap();
			Assert.False(Enabled(R + "/RelativeStaticPage/Mini"));
			Assert.False(Harness.Active(R + "/RelativeStaticPage/Mini/Label"));
			Assert.True(PlayerData.HasPassedTutorial(1));
			NoErrors();
		}
		finally { Screen.width = 1280; Screen.height = 720; }
	}

	[Fact]
	public void BackKeyClosesPopUpThenPageThenGoesBackThenAsksToExit()
	{
		// With zero cards, FreePlay opens the NeedMoreCard pop-up instead of loading a level.
		ToMap(() => PlayerData.Level_SetCards(0));
		Harness.Tap(R, "ShowLevelDetail", Map + "Area1/Level1");
		Harness.Wait(0.3f);
		Harness.Tap(R + "/LevelDetail", "FreePlay");
		Assert.True(Harness.Active(R + "/PopUpWindow/NeedMoreCard"));
		Assert.Contains("UIRoot/PopUpWindow/NeedMoreCard/Title: NeedMoreCard", Harness.Labels());
		Assert.True(Harness.Active(R + "/BlackMask/PopUpMask"));
		// Each Escape peels one layer: the pop-up, then the level detail, then the map. The map
		// returns to the title, which needs 0.2 s, and the next Escape asks to exit.
		Harness.Hold(KeyCode.Escape, 0.1f);
		Assert.False(Harness.Active(R + "/PopUpWindow/NeedMoreCard"));
		Assert.True(Harness.Active(R + "/LevelDetail"));
		Harness.Hold(KeyCode.Escape, 0.1f);
		Assert.False(Harness.Active(R + "/LevelDetail"));
		Assert.True(Harness.Active(R + "/MissionMenu"));
		Harness.Hold(KeyCode.Escape, 0.1f);
		Harness.Wait(0.2f);
		Assert.True(Harness.Active(R + "/Title"));
		Assert.False(Harness.Active(R + "/MissionMenu"));
		Harness.Hold(KeyCode.Escape, 0.1f);
		Assert.True(Harness.Active(R + "/PopUpWindow/ExitGame"));
		Harness.Tap(R + "/PopUpWindow/ExitGame", "No");
		Harness.Wait(0.2f);
		Assert.False(Harness.Active(R + "/PopUpWindow/ExitGame"));
		Assert.False(Engine.QuitRequested);
		Harness.Hold(KeyCode.Escape, 0.1f);
		// The notifications are cleared before Yes, so the check that follows sees only what
		// exiting scheduled.
		AndroidActivity.Notifications.Clear();
		Harness.Tap(R + "/PopUpWindow/ExitGame", "Yes");
		Assert.True(Engine.QuitRequested);
		Assert.Contains(2, AndroidActivity.Notifications.Keys);
		Assert.Contains("flurryEvent_ExitInMinute 1", AndroidActivity.Events);
		Assert.False(PlayerData.GetFirstIn());
		NoErrors();
	}

	[Fact]
	public void TitleAddCoinAndRestore()
	{
		StartWith(() => { });
		// AddCoin adds 500 to the default 500.
		Harness.Tap(R + "/Title", "AddCoin");
		Assert.Equal(1500, PlayerData.GetDiamond());
		Harness.Tap(R, "SettingClicked");
		Harness.Tap(R + "/SettingMenu/Music", "OnClick");
		Harness.Tap(R + "/SettingMenu", "CloseWindow");
		// Cards are set to 0, and music was turned off just above, so Restore visibly returns both
		// to their defaults.
		PlayerData.Level_SetCards(0);
		Harness.Tap(R + "/Title", "Restore");
		Assert.Equal(2, PlayerData.Level_GetCards());
		Assert.True(PlayerData.IfMusic() && Music);
		Assert.True(PlayerPrefs.HasKey("SaleYear"));
		// Diamonds are kept by the device's own gold store, which Restore does not wipe.
		Assert.Equal(1500, PlayerData.GetDiamond());
		NoErrors();
	}

	[Fact]
	public void ComingBackFromAGameRestoresItsPage()
	{
		ToMap();
		Harness.Tap(R, "MiniClicked");
		Harness.Tap(R + "/LittleGameMenu", "StartLittleGame1");
		// Scene 3 is the mini-game scene, and scene 2 below is the one a mission level loads.
		Harness.Until(() => Application.loadedLevel == 3, 2);
		ReturnFromGame(false);
		Assert.True(Harness.Active(R + "/LittleGameMenu"));
		Assert.False(Harness.Active(R + "/Title"));
		// From a level that asked for the store: the mission map with the store over it.
		Harness.Tap(R, "MissionClicked");
		Harness.Tap(R, "ShowLevelDetail", Map + "Area1/Level1");
		Harness.Wait(0.3f);
		Harness.Tap(R + "/LevelDetail", "LoadLevel");
		Harness.Until(() => Application.loadedLevel == 2, 2);
		ReturnFromGame(true);
		Assert.True(Harness.Active(R + "/MissionMenu"));
		Assert.True(Harness.Active(R + "/StoreMenu"));
	}

	/// <summary>What a game's return to the menu does (BaseGameManager.ReturnToMainMenu; GoToStore asks for the store first).</summary>
	static void ReturnFromGame(bool store)
	{
		// The store flag must be set before ReturnToMainMenu, because the menu reads it on return.
		GlobalData.OpenStore = store;
		// A throwaway GameObject hosts the game manager, so no game scene needs to be open.
		new GameObject("Game").AddComponent<BaseGameManager>().ReturnToMainMenu();
		Harness.Until(() => Application.loadedLevel == 0, 2);
		Engine.Log.Clear();
		// On return the menu shows a fake progress bar instead of the title, and it is gone after
		// 2.5 s.
		Assert.True(Harness.Active(R + "/MainMenuFakeProgress"));
		Assert.False(Harness.Active(R + "/Title"));
		Harness.Wait(2.5f);
		Assert.False(Harness.Active(R + "/MainMenuFakeProgress"));
		NoErrors();
	}
}
