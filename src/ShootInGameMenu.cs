/*
 * HUD labels for score, balls left and time, filled from ShootGameManager in Start; Show and Hide
 * toggle the whole object tree.
 */
using UnityEngine;

public class ShootInGameMenu : MonoBehaviour {

	public UILabel Score;
	public UILabel Life;
	public UILabel TimeRemained;
	
	// Use this for initialization
	void Start () 
	{
		SetScore(ShootGameManager.instance.Score);
		SetLife(ShootGameManager.instance.BallLeft);
		// The clock starts at MaxTime truncated to whole seconds.
		UpdateTime((int)ShootGameManager.instance.MaxTime);
		
	}
	public void Show()
	{
		gameObject.SetActiveRecursively(true);
	}

	public void Hide()
	{
		gameObject.SetActiveRecursively(false);
	}
	
	public void SetScore(int score)
	{
	    Score.text = score.ToString();
	}
	
	public void SetLife(int life)
	{
	    Life.text = life.ToString();
	}

	public void UpdateTime(int time)
	{
		TimeRemained.text = GenericFunction.IntToTimeString(time);
		
		
	}
	
}
