/*
 * Static state shared across scenes, since static fields keep their values through
 * Application.LoadLevel. ReturnToMainMenu writes StartWithCard, NextLoadedLevel and FromGames
 * before it loads the loading scene. FinishPoint and Teleporter read isGoodDevice in Awake to
 * decide whether to spawn their particle effects.
 */
using UnityEngine;
public class GlobalData {
	public static string[] Tips = new string[]{"The speed increases \n with increasing distance.",
															"Light blue platform \n is the end of the level.",
															"The direction of the ball \n flying in the air can be adjusted.",
															"The reward will be aviliable if you \n achieve the goals of the mini games.",
															"Save game progress by \n touching Saving points."};
	public static int TipIndex = 0;
	
	public static int LevelNumbers;
	public static bool FromGames = false;
	public static bool MainMenuInitialized = false;
	public static int NextLoadedLevel;
	public static int NextLoadedIndex;
	public static int LevelBallLimit;
	public static bool LoadingLittleGame = false;
	public static bool NeedShowDailyInMissionMenu = false;
	public static bool NeedBanMiniGame = false;
	public static bool canPressVedioReward = false;
	public static bool StartWithCard = false;
	public static float FakeProgress;
	public static SmallGames GameType;
	public static GameType LastPlayedGameType;
	public static float MissionMenuAdsLastPressed = 0f;
	public static bool FromPreLevel = false;
	/// <summary>
	/// Defaults to false, so no particle effects are created until something sets it.
	/// </summary>
	public static bool isGoodDevice;
	
	public static bool OpenStore = false;
	public static bool JustEnterGame;
	public static bool DailyEntered = false;
	public static bool BigsaleEntered = false;
	public static int NextItem;
	
	public static int LastPlayedLevel = 0;
}
