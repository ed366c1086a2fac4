/*
 * Is the pause menu: it shows the level number and free card count and routes its buttons to
 * LevelGameManager. Showing it also shows the platform feature view, and hiding it hides that
 * view.
 */
using UnityEngine;

public class PauseMenu : MenuPage {
	
	
	public UILabel MissionNumber;
	public UILabel FreeCardNumber;
	public UIButton FreeCardButton;
	public UIButton RestartButton;
	
	private void Display()
	{
		MissionNumber.text = LevelGameManager.instance.NowLevel.ToString();
		FreeCardNumber.text = LevelGameManager.instance.FreePlayCard.ToString();
	}
	
	public void UpdateCardNumber(int cardNumber)
	{
		FreeCardNumber.text = cardNumber.ToString();
	}
	
	public void UseCard()
	{
		LevelGameManager.instance.UseFreeCard();	
	}
	
	public void Resume()
	{
		LevelGameManager.instance.Resume();	
	}
	
	public void RestartClicked()
	{
		LevelGameManager.instance.Restart();
	}
	
	public void ReturnToMainMenu()
	{
		if(LevelGameManager.instance != null)
		{
			// Reports the main-menu click from pause together with the current level.
			Platform.flurryEvent_LevelClickMainMenuInPause(LevelGameManager.instance.NowLevel);	
		}
		LevelGameManager.instance.ReturnToMainMenu();
	}
	
	public override void Show ()
	{
		base.Show ();
		// Fills the labels after the base Show, each time the menu opens.
		Platform.showFeatureView();
		Display();
	}
	
	public override void Hide ()
	{
		Platform.hideFeatureView();
		base.Hide ();
	}
	
}
