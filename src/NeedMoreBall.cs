using UnityEngine;

/// <summary>
/// Sends the player to the ball section of the store, NextItem Ball.
/// </summary>
public class NeedMoreBall : MenuPage {

	public void GoToStore()
	{
		// Secondary pages close before the store opens, then the pop-up closes last.
		MainMenuPageSwitch.instance.CloseSecondaryPages();
		GlobalData.NextItem=(int)NextShowedItem.Ball;
		MainMenuPageSwitch.instance.ShowStoreMenu();
		PopUpWindow.instance.CloseNoBall();
	}
	public void Close()
	{
		PopUpWindow.instance.CloseNoBall();
	}

}
