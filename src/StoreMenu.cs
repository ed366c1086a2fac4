/*
 * Store page with an item scroll list and a clothing tab. Show resets the list, shows the balance,
 * scrolls to the section named by GlobalData.NextItem, and sets the video-reward button's state.
 * OpenClothStore loads owned cloth and the current cloth, then relabels the cloth buttons.
 */
using UnityEngine;

public class StoreMenu : MenuPage {
	public GameObject ClothPage;
	public UIScrollView ItemPage;

	public UIToggle ItemToggle;
	public UIToggle ClothToggle;
	public UIButton[] ClothButtons;
	public UIButton VideoRewardButton;
	public UILabel Diamonds;

	private UISprite VideoRewardSprite;
	/// <summary>
	/// Indexed like ClothButtons; it needs at least as many entries.
	/// </summary>
	private string[] ClothPrice={"0","70","70","90","100"};
	private string SoldOut="sold out";
	private string selected="selected";

	private string CanPressName="GemAD_02";
	private string CanNotPressName="GemAD_01";
	/// <summary>
	/// Entry 1 marks owned cloth. The default has one entry, so OpenClothStore must run before
	/// relabelling more than one button.
	/// </summary>
	public int[] avail={-1};
	public int nowcloth;
	public static Vector3 Diamond_ScrollPos=new Vector3(0,0,0);
	public static Vector3 AddFive_ScrollPos=new Vector3(0,320,0);
	/// <summary>
	/// Stored as a Vector2, so z is dropped; MoveRelative still gets (0, 450, 0).
	/// </summary>
	public static Vector2 Card_ScrollPos=new Vector3(0,450,0);
	void Awake()
	{
		// Caches the first child's sprite, which Show swaps between the two video-button sprite
		// names.
		VideoRewardSprite=VideoRewardButton.transform.GetChild(0).GetComponent<UISprite>();
	}

	public override void Show ()
	{
		base.Show ();
		ClothPage.SetActiveRecursively(false);
		ItemPage.ResetPosition();
		Diamonds.text=PlayerData.PlayerDiamond.ToString();
		// NextItem is cleared after use so a later visit opens at the top; Ball is not handled
		// here.
		if (GlobalData.NextItem!=(int)NextShowedItem.Null) {
			if (GlobalData.NextItem == (int)NextShowedItem.Diamond) {
				ItemPage.MoveRelative (Diamond_ScrollPos);
				GlobalData.NextItem = (int)NextShowedItem.Null;
			} else if (GlobalData.NextItem == (int)NextShowedItem.AddFive) {
				ItemPage.MoveRelative (AddFive_ScrollPos);
				GlobalData.NextItem = (int)NextShowedItem.Null;
			} else if (GlobalData.NextItem == (int)NextShowedItem.Card) {
				ItemPage.MoveRelative (Card_ScrollPos);
				GlobalData.NextItem = (int)NextShowedItem.Null;
			}
		}

		// With no video available the button is hidden; otherwise its sprite and enabled state
		// follow canPressVedioReward.
		if(!Platform.canShowVideoBt()){
			VideoRewardButton.gameObject.SetActiveRecursively (false);
		} else if(GlobalData.canPressVedioReward){
			VideoRewardSprite.spriteName=CanPressName;
			VideoRewardButton.isEnabled=true;
		}else{
			VideoRewardSprite.spriteName=CanNotPressName;
			VideoRewardButton.isEnabled=false;
		}
	}

	public void DiamondDisplay()
	{
		Diamonds.text=PlayerData.PlayerDiamond.ToString();	
	}

	public void PlayVideo()
	{
		Platform.playRewardVideo();
	}

	public override void Hide ()
	{
		// Resets the tabs so the next opening starts on items.
		ClothToggle.value=false;
		ItemToggle.value=true;
		base.Hide ();
	}
	
	public void CloseWindow()
	{
		MainMenuPageSwitch.instance.CloseSecondaryPages();
	}
	public void OpenClothStore()
	{
		avail=PlayerData.GetAvailableCloth();
		nowcloth=PlayerData.GetBallCloth();
		ClothButtonStateInitial();
	}
	public void ClothButtonStateInitial(){
		
		for (int i=0; i<ClothButtons.Length; i++) {
			
			// With avail {1,1,0,0,0} and nowcloth 1, button 0 reads "sold out", button 1
			// "selected" and button 2 "70". Owned buttons also hide their gem icon.
			if(avail[i]==1&&i==nowcloth){
				ClothButtons[i].transform.FindChild("State").GetComponent<UILabel>().text=selected;
				ClothButtons[i].transform.FindChild("GemTex").gameObject.SetActiveRecursively(false);
			}else if(avail[i]==1&&i!=nowcloth){
				ClothButtons[i].transform.FindChild("State").GetComponent<UILabel>().text=SoldOut;
				ClothButtons[i].transform.FindChild("GemTex").gameObject.SetActiveRecursively(false);
			}else{
				ClothButtons[i].transform.FindChild("State").GetComponent<UILabel>().text=ClothPrice[i];
			}
		}
	}
	/// <summary>
	/// Only stores the index; the labels change at the next ClothButtonStateInitial.
	/// </summary>
	public void SetNowCloth(int i)
	{
		nowcloth=i;
	}
}
