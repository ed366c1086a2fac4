/*
 * Base class for level managers. Start freezes time, and Pause and Resume change GameState and
 * Time.timeScale together. ReturnToMainMenu and Restart both load the "loading" scene;
 * ReturnToMainMenu first sets GlobalData flags for the next scene.
 */
using UnityEngine;


public class BaseGameManager : MonoBehaviour {
	public static int GameState_Running = 0;
	public static int GameState_Pause = 1;
	public int GameState;

	public virtual void Start () {
		Time.timeScale = 0.0f;
	}
	
	public virtual void ReturnToMainMenu()
	{	
		GlobalData.StartWithCard = false;
		// Time.timeScale is static and survives scene loads, so normal speed is restored before
		// loading.
		Time.timeScale = 1.0f;
		GlobalData.NextLoadedLevel = 0;
		GlobalData.FromGames = true;

		Application.LoadLevel ("loading");		
	}
	
	private void DelayedLoading()
	{
		Application.LoadLevel("loading");
	}
	public virtual void Pause()
	{
		GameState = GameState_Pause;
		Time.timeScale = 0.0f;
	}
	
	public virtual void Resume()
	{
		GameState = GameState_Running;
		Time.timeScale = 1.0f;
	}
	public virtual void PlayerFirstMoved()
	{
		
	}
	public virtual void Restart()
	{
		Application.LoadLevel("loading");
	}
	public virtual void PlayerDied()
	{
	}
}
