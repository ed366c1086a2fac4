/*
 * Copies PlayerData's add-five, card and diamond counts into three labels. Other menus call
 * Display through the static instance, which is null once this object is destroyed.
 */
using UnityEngine;

public class PlayerDataDisplay : MonoBehaviour {
	public static PlayerDataDisplay instance; 
	public UILabel PlayerAddFive,PlayerCards,PlayerDiamond;

	void Awake()
	{
		instance = this;
	}
	void OnDestroy()
	{
		instance = null;
	}
	//display the item, card and diamond counts
	public void Display()
	{
		AddFiveDisplay(PlayerData.PlayerAddFive);
		CardDisplay(PlayerData.PlayerCard);
		DiamondDisplay(PlayerData.PlayerDiamond);
	}
	public void AddFiveDisplay(int AddFive)
	{
		PlayerAddFive.text = AddFive.ToString();
	}
	public void CardDisplay(int card)
	{

		PlayerCards.text = card.ToString();
	}
	public void DiamondDisplay(int Diamond)
	{
		PlayerDiamond.text = Diamond.ToString();
	}
}
