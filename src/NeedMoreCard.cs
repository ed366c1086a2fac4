using UnityEngine;

/// <summary>
/// Same flow as NeedMoreBall, but NextItem 3 scrolls the store to cards.
/// </summary>
public class NeedMoreCard : MenuPage {
	public void GoToStore()
	{
		MainMenuPageSwitch.instance.CloseSecondaryPages();
		GlobalData.NextItem=3;
		MainMenuPageSwitch.instance.ShowStoreMenu();
		PopUpWindow.instance.CloseNoCard();
	}
	public void Close()
	{
		PopUpWindow.instance.CloseNoCard();
	}
}
