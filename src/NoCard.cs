/*
 * Is a pop-up that, when hidden, restores time scale and running state if LevelGameManager flagged
 * a reset.
 */
using UnityEngine;

public class NoCard : MenuPage {
	
	public override void Hide ()
	{
		if(LevelGameManager.instance.NeedResetInNoCard)
		{
			Time.timeScale = 1.0f;
			LevelGameManager.instance.GameState = LevelGameManager.GameState_Running;
			LevelGameManager.instance.NeedResetInNoCard = false;
		}
		base.Hide ();
	}
}
