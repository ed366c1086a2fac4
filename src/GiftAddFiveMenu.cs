/*
 * Gives the player one add-five, saves the count and the gifted flag, then has the level manager
 * use an add-five.
 */
using UnityEngine;
public class GiftAddFiveMenu : MenuPage
{
	public void UseGift()
	{
		Hide ();
		PlayerData.PlayerAddFive ++;
		PlayerData.Level_SetAddFive (PlayerData.PlayerAddFive);
		PlayerData.SetAddFiveGifted (true);
		LevelGameManager.instance.UseAddFive ();
	}
}
