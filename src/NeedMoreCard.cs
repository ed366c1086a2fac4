using UnityEngine;

/// <summary>
/// Same flow as NeedMoreBall, but NextItem Card scrolls the store to cards.
/// </summary>
public class NeedMoreCard : MenuPage {
	public void GoToStore()
	{
		MainMenuPageSwitch.instance.CloseSecondaryPages();
		GlobalData.NextItem=(int)NextShowedItem.Card;
		MainMenuPageSwitch.instance.ShowStoreMenu();
		PopUpWindow.instance.CloseNoCard();
	}
	public void Close()
	{
		PopUpWindow.instance.CloseNoCard();
	}
}
