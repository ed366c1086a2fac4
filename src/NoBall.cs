/*
 * Is the out-of-balls menu, offering a free card, an AddFive, ending the game or a reward video.
 * Show fills the counts from LevelGameManager and sets the video button's state.
 */
using UnityEngine;

public class NoBall : MenuPage {
	
	public UILabel FreeCardNum;
	public UILabel AddFiveNum;
	
	
	public UIButton VideoRewardButton;
	public GameObject VideoRewardGroup;
	private UISprite VideoRewardSprite;
	
	private string CanPressName = "BallAD_02";
	private string CanNotPressName = "BallAD_01";
	
	void Awake()
	{
		// Expects the button's first child to hold the sprite that is swapped between pressable
		// and not.
		VideoRewardSprite = VideoRewardButton.transform.GetChild(0).GetComponent<UISprite>();
	}
	
	public override void Show ()
	{
		base.Show ();
		
		FreeCardNum.text = LevelGameManager.instance.FreePlayCard.ToString();
		AddFiveNum.text = LevelGameManager.instance.PlayerAddFive.ToString();
		
		// Hides the whole video group when the platform cannot show video or three rewards were
		// already taken, skipping the button setup below.
		if(!Platform.canShowVideoBt() || LevelGameManager.instance.VideoRewardGet >= 3)
		{
			VideoRewardGroup.gameObject.SetActiveRecursively(false);
			return;
		}
		
		if(GlobalData.canPressVedioReward)
		{
			VideoRewardSprite.spriteName = CanPressName;	
			VideoRewardButton.isEnabled = true;
		}
		else
		{
			VideoRewardSprite.spriteName = CanNotPressName;
			VideoRewardButton.isEnabled = false;
		}
	}
	
	public void UseFreeCard()
	{
		// The menu closes only when a card is available, yet the manager is asked to use one
		// either way, flagged as coming from this menu.
		if(LevelGameManager.instance.FreePlayCard >= 1)
		{
			Hide();	
		}
		LevelGameManager.instance.UseCardFromNoBall = true;
		LevelGameManager.instance.UseFreeCard();	
	}
	
	public void AddFive()
	{
		Hide();
		if(LevelGameManager.instance != null)
		{
			LevelGameManager.instance.UseAddFive();
		}
	}
	
	public void GameOver()
	{
		Hide();
		if(LevelGameManager.instance != null)
		{
			LevelGameManager.instance.GameOver();
		}
	}
	
	public void PlayVideo()
	{
		Platform.playRewardVideo();
	}

}
