/*
 * Mini-game launcher. Each StartLittleGame method reports a Platform event, sets NextLoadedLevel
 * to 1, 2 or 3 and sets LoadingLittleGame so that LevelLoad looks up mini-game info. It then loads
 * the "loading" scene after 0.3 seconds.
 */
using UnityEngine;

public class LittleGameMenu : MenuPage
{
	/// <summary>
	/// Game N uses this base plus N - 1, giving 1, 2 and 3.
	/// </summary>
	private int LittleGameBaseLevelNuM = 1;
    public override void Show()
    {
        base.Show();


    }

	public void StartLittleGame1()
    {
		Platform.flurryEvent_PlayMini("MF");
        GlobalData.NextLoadedLevel = LittleGameBaseLevelNuM;
		GlobalData.LoadingLittleGame = true;
		GlobalData.LastPlayedGameType = GameType.Mini;
        Invoke("DelayedLoading", 0.3f);
    }
    public void StartLittleGame2()
    {
		Platform.flurryEvent_PlayMini("RS");
        GlobalData.NextLoadedLevel = LittleGameBaseLevelNuM+1;
		GlobalData.LoadingLittleGame = true;
		GlobalData.LastPlayedGameType = GameType.Mini;
        Invoke("DelayedLoading", 0.3f);
    }
    public void StartLittleGame3()
    {
		Platform.flurryEvent_PlayMini("STB");
        GlobalData.NextLoadedLevel = LittleGameBaseLevelNuM+2;
		GlobalData.LoadingLittleGame = true;
		GlobalData.LastPlayedGameType = GameType.Mini;
        Invoke("DelayedLoading", 0.3f);
    }
    private void DelayedLoading()
    {
        Application.LoadLevel("loading");
    }
}
