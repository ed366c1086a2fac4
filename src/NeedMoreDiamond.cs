/*
 * Shows how many more diamonds a price needs: price 50 with 30 owned shows 20.
 */
using UnityEngine;

public class NeedMoreDiamond : MenuPage {
	
	public UILabel DiamondNum;
	
	public void Show(int Price)
	{
		base.Show();
		DiamondNum.text=(Price - PlayerData.PlayerDiamond).ToString();
	
	}
	
	/// <summary>
	/// Store navigation happens only when a main-menu switcher exists.
	/// </summary>
	public void OK()
	{
		PopUpWindow.instance.CloseNeedMoreDiamond();
		if(MainMenuPageSwitch.instance!=null)
		{
			GlobalData.NextItem=(int)NextShowedItem.Diamond;
			MainMenuPageSwitch.instance.ShowStoreMenu();
		}
	}
}
