/*
 * Main-menu bar holding the mission, store and mini-game buttons. It offers layout, sprite-swap,
 * lock and store-shortcut operations for other code to call. Show resets the mini-game button; it
 * then either hints at the mini game through the tutorial or disables the button when the mini
 * game is banned. The store shortcuts set GlobalData.NextItem before opening the store, because
 * StoreMenu.Show reads that value and then clears it.
 */
using UnityEngine;
public class RelativeStaticPage : MenuPage {
	public UIButton MissionButton,StoreButton,MiniButton;
	public UISprite MiniHighLight;
	public UILabel MiniLabel;
	
	public UISprite MissionSprite,StoreSprite;

	//Different:initial position.
	private Vector3 MissionInitialPos=new Vector3(180,-353,0);
	private Vector3 StoreInitialPos=new Vector3(-182.3f,-356.1f,0);
	/// <summary>
	/// ButtonUpward and ButtonDownward move by one 360th of this in world space, about 0.194
	/// upward. Paired calls cancel out.
	/// </summary>
	private Vector3 UpwardVec=new Vector3(0,70,0);

	//Different:the Button Name.
	private string MissionInitialName="zhuJiemian_AnNiu_KaiShi_02";
	private string MissionTargetName="zhuJiemian_AnNiu_KaiShi_01";
	private string StoreInitialName="zhuJiemian_AnNiu_ShangDian_01";
	private string StoreTargetName="zhuJiemian_AnNiu_ShangDian_02";


	public override void Show ()
	{
		base.Show ();
		ShowOriginalMini();
		if(!GlobalData.NeedBanMiniGame)
			TutorialManager.instance.onHintMiniGame();
		else{
			MiniButton.isEnabled=true;//active
			MiniButton.isEnabled=false;//lock  change image
			MiniLabel.gameObject.SetActiveRecursively(false);
		}
	}

	/// <summary>
	/// This method matches ShowMiniHighLight, and ShowOriginalMini matches HideMiniHighLight: label
	/// hidden with highlight shown, or the reverse.
	/// </summary>
	public void HideOriginalMini()
	{
		MiniLabel.gameObject.active=false;
		MiniHighLight.gameObject.active=true;
	}
	public void ShowOriginalMini()
	{
		MiniLabel.gameObject.active=true;
		MiniHighLight.gameObject.active=false;
	}
	public void ShowMiniHighLight()
	{
		MiniLabel.gameObject.active=false;
		MiniHighLight.gameObject.active=true;
	}
	public void HideMiniHighLight()
	{
		MiniLabel.gameObject.active=true;
		MiniHighLight.gameObject.active=false;
	}
	public void ButtonUpward()
	{
		MissionButton.transform.position=MissionButton.transform.position+UpwardVec/360;
		StoreButton.transform.position=StoreButton.transform.position+UpwardVec/360;
	}
	public void ButtonDownward()
	{
		MissionButton.transform.position=MissionButton.transform.position-UpwardVec/360;
		StoreButton.transform.position=StoreButton.transform.position-UpwardVec/360;
	}
	public void MissionButtonChangeSprite()
	{
		MissionSprite.spriteName=MissionTargetName;
	}
	public void MissionButtonRevertSprite()
	{
		MissionSprite.spriteName=MissionInitialName;
	}
	public void StoreButtonChangeSprite()
	{
		StoreSprite.spriteName=StoreTargetName;
	}
	public void StoreButtonRevertSprite()
	{
		StoreSprite.spriteName=StoreInitialName;
	}
	/// <summary>
	/// Sets the target sprite between enabling and disabling the button; UnLockMissionButton
	/// restores the initial sprite and re-enables it.
	/// </summary>
	public void LockMissionButton()
	{
		MissionButton.isEnabled=true;
		MissionSprite.spriteName=MissionTargetName;
		MissionButton.isEnabled=false;
	}
	public void UnLockMissionButton()
	{
		MissionSprite.spriteName=MissionInitialName;
		MissionButton.isEnabled=true;
	}

	public void SetNoAdPos()
	{
		MissionButton.transform.localPosition=MissionInitialPos;
		StoreButton.transform.localPosition=StoreInitialPos;
	}
	/// <summary>
	/// Lifts both buttons 80 local units above the fixed positions: the mission button goes from y
	/// −353 to −273.
	/// </summary>
	public void SetHaveAdPos()
	{
		MissionButton.transform.localPosition=MissionInitialPos+new Vector3(0,80f,0);
		StoreButton.transform.localPosition=StoreInitialPos+new Vector3(0,80f,0);
	}

	/// <summary>
	/// NextItem must be set before ShowStoreMenu, since the store reads it while showing.
	/// </summary>
	public void ShowDiamondInStore()
	{
		GlobalData.NextItem=(int)NextShowedItem.Diamond;
		MainMenuPageSwitch.instance.ShowStoreMenu();
	}
	public void ShowAddFiveInStore()
	{
		// NextItem AddFive scrolls the store to the add-five entry.
		GlobalData.NextItem=(int)NextShowedItem.AddFive;
		MainMenuPageSwitch.instance.ShowStoreMenu();
	}
	public void ShowCardInStore()
	{
		GlobalData.NextItem=(int)NextShowedItem.Card;
		MainMenuPageSwitch.instance.ShowStoreMenu();
	}
}
