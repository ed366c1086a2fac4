/*
 * Offers one AddFive for 5 diamonds. It shows the balance, and then either buys, saves and applies
 * the item or sends the player to the store.
 */
using UnityEngine;

public class NoAddFive : MenuPage {
	
	public UILabel DiamondNum;

	public override void Show ()
	{
		base.Show ();
		DiamondNum.text = PlayerData.PlayerDiamond.ToString();
	}
	

	public void Buy()
	{
		if(PlayerData.PlayerDiamond >= 5)
		{
			InGamePopUps.instance.Close();
			// With 7 diamonds the player keeps 2 and gains one AddFive, saved at once before it is
			// used.
			PlayerData.PlayerDiamond -= 5;
			PlayerData.SetDiamond(PlayerData.PlayerDiamond);
			
			PlayerData.PlayerAddFive++;
			PlayerData.Level_SetAddFive(PlayerData.PlayerAddFive);
			PlayerData.EmergencySaveAll();
			
			LevelGameManager.instance.UseAddFive();	
		}
		else
		{
			GoToAddFiveStore();	
		}
	}
	
	public void OK()
	{
		InGamePopUps.instance.Close();
		LevelGameManager.instance.GameOver();	
	}
	
	public void GoToAddFiveStore()
	{
		GlobalData.NextItem = (int)NextShowedItem.AddFive;
		LevelGameManager.instance.GoToStore();	
	}
}
