using UnityEngine;

/// <summary>
/// Sends the player to the ball section of the store, NextItem 2.
/// </summary>
public class NeedMoreBall : MenuPage {

	public void GoToStore()
	{
		// Secondary pages close before the store opens, then the pop-up closes last.
		MainMenuPageSwitch.instance.CloseSecondaryPages();
		GlobalData.NextItem=2;
		MainMenuPageSwitch.instance.ShowStoreMenu();
		PopUpWindow.instance.CloseNoBall();
	}
	public void Close()
	{
		PopUpWindow.instance.CloseNoBall();
	}

}
