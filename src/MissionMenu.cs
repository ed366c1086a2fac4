/*
 * Builds the level select page. Show scrolls to the last played level and sets up the free-diamond
 * button with an eight-hour server-time cooldown and a one-second countdown. It also sets the
 * video reward button, shows each area with its unlock data and marks the next unplayed level.
 * Unlock costs add up every locked area up to the chosen one, and Unlock applies to each of them.
 * Hide stops the countdown.
 */
using UnityEngine;

public class MissionMenu : MenuPage {

	public Area[] Areas;
	public UIScrollView MissionScrollView;
	public UIButton FreeDiamondButton;
	public UIButton VideoRewardButton;
	public UILabel FreeDiamondCountDownText;
	private bool UnlockInfoLoaded = false;
	public static MissionMenu MM;
	public UISprite FirstInHighLight;
	public UISprite  LevelMark;
	private Vector3	LevelMarkInitialScale;
	private long remainingtime;
	private const string Get_Str = "get!";
	private string ActiveName = "FreeDiamond";
	private string NonActiveName = "FreeDiamond_NonActive";
	private string CanPressName = "GemAD_02";
	private string CanNotPressName = "GemAD_01";
	private UISprite FreeDiamondSprite;
	private UISprite VideoRewardSprite;
	private const long FreeDiamondCoolDown = 8*3600;
	private TweenScale LevelMarkTween;
	void Awake()
	{
			
		MM = this;
		// The free-diamond sprite is the child named "Sprite"; the video sprite is simply the
		// first child.
		FreeDiamondSprite = FreeDiamondButton.transform.FindChild("Sprite").GetComponent<UISprite>();
		VideoRewardSprite = VideoRewardButton.transform.GetChild(0).GetComponent<UISprite>();
		LevelMarkInitialScale = Vector3.one;
		LevelMarkTween = LevelMark.GetComponent<TweenScale>();

	}
	void OnDestroy()
	{
		MM = null;
	}
	public override void Show ()
	{
		base.Show ();
		// Resetting first makes MoveRelative an absolute offset from the top instead of adding to
		// the last scroll.
		MissionScrollView.ResetPosition();
		MissionScrollView.MoveRelative(CalculateScrollAmount(GlobalData.LastPlayedLevel));
		// Both free-diamond widgets start hidden and are shown only when online.
		FreeDiamondButton.gameObject.SetActiveRecursively (false);
		FreeDiamondCountDownText.gameObject.SetActiveRecursively (false);
		if(Platform.IfOnline())
		{
			FreeDiamondButton.gameObject.SetActiveRecursively(true);
			// Remaining seconds = last claim + 8*3600 - server time; at zero or below the button
			// shows "get!" and any running countdown stops.
			remainingtime = PlayerData.GetLastFreeBallTime() + FreeDiamondCoolDown - Platform.GetServerTime();
			FreeDiamondButton.isEnabled = true;
			if(remainingtime <= 0)
			{
				FreeDiamondSprite.spriteName = ActiveName;
				FreeDiamondCountDownText.gameObject.SetActiveRecursively(true);
				FreeDiamondCountDownText.text = Get_Str;
				if(IsInvoking("FreeBallCountDown"))
					CancelInvoke("FreeBallCountDown");
			}
			else
			{
				FreeDiamondButton.isEnabled = false;
				FreeDiamondSprite.spriteName = NonActiveName;
				FreeDiamondCountDownText.gameObject.SetActiveRecursively(true);
				InvokeRepeating("FreeBallCountDown",0,1);
			}
		}
		// reward video
		if (Platform.canShowVideoBt() == false) {
			VideoRewardButton.gameObject.SetActiveRecursively (false);
				}
		else {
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


		if(!UnlockInfoLoaded)
		{
			UnlockInfoLoaded = true;
		}

		// All areas are activated before any Show call, and Show gets a 1-based area number with
		// that area's two AreaUnlockInfo values.
		for(int i = 0 ; i < Areas.Length ; i++)
		{
			Areas[i].gameObject.SetActiveRecursively(true);
		}
		for(int i = 0 ; i < Areas.Length ; i++)
		{
			Areas[i].Show(i+1,GameInfo.AreaUnlockInfo[i,0],GameInfo.AreaUnlockInfo[i,1]);
		}
		
		//Initialize FirstInHighLight
		TutorialManager.instance.onHintFirstLevel();
		FirstInHighLight.gameObject.active = TutorialManager.instance.isInTutorial && TutorialManager.instance.currentTutorial == TutorialType.FirstLevelHighLight;

		//Initialize LevelMark
		LevelMark.gameObject.active = false;
		Mark_FirstNotPlayedLevel();
	}
	//video
	public void RefreshVideoButton()
	{
		if (Platform.canShowVideoBt()) {
						if (GlobalData.canPressVedioReward) {
								VideoRewardSprite.spriteName = CanPressName;
								VideoRewardButton.isEnabled = true;
						} else {
								VideoRewardSprite.spriteName = CanNotPressName;
								VideoRewardButton.isEnabled = false;
						}
				}
	}
	public void PlayVideo()
	{
		Platform.playRewardVideo ();

	}
	public void FreeBallCountDown()
	{
		// Runs once a second, so remainingtime counts seconds; at zero it stops itself and
		// re-enables the button.
		remainingtime --;
		FreeDiamondCountDownText.text = GenericFunction.LongToTimeString(remainingtime);
		
		if(remainingtime <= 0)
		{
			if(IsInvoking("FreeBallCountDown"))
				CancelInvoke("FreeBallCountDown");
			FreeDiamondCountDownText.text = Get_Str;
			FreeDiamondButton.isEnabled = true;
			FreeDiamondSprite.spriteName = ActiveName;
		}
	}
	public void GetFreeBall()
	{
		
		if (Platform.IfOnline())
		{
			// Grants 2 diamonds, saves, and restarts the full eight-hour cooldown from the current
			// server time.
			PlayerData.PlayerDiamond += 2;
			PlayerData.SetDiamond(PlayerData.PlayerDiamond);
			PlayerData.SaveData();	
			if(PlayerDataDisplay.instance != null)
			{
				PlayerDataDisplay.instance.Display();
			}
			PlayerData.SetLastFreeBallTime(Platform.GetServerTime());
			FreeDiamondButton.isEnabled = true;

			FreeDiamondButton.isEnabled = false;
			FreeDiamondSprite.spriteName = NonActiveName;
			FreeDiamondCountDownText.gameObject.SetActiveRecursively(true);
			remainingtime = FreeDiamondCoolDown;
			InvokeRepeating("FreeBallCountDown",0,1);
			if(PlayerData.NotifyOn)
			{
				// Reminder fires when the cooldown ends, in ms.
				Platform.setNotification((int)NotificationType.FreeBall,false,FreeDiamondCoolDown*1000,"Rolling Ball",Platform.notification[3]);
			}
		}
				
	}
	
	public Transform GetLevelNTransform(int N)
	{

		// Returns null past the last level.
		if(N > GlobalData.LevelNumbers)
			return null;
		// Levels are 1-based: with LevelPerArea 6, level 7 is area 1, slot 0.
		int	AreaNumber = (N-1)/Area.LevelPerArea;
		int	LevelNumber = N-AreaNumber*Area.LevelPerArea-1;
		return Areas[AreaNumber].Lbtns[LevelNumber].transform;
	}
	public void Mark_FirstNotPlayedLevel()
	{
		int level = PlayerData.NextNotPlayedLevel;
		
		if(level <= GlobalData.LevelNumbers)
		{
			int	AreaNumber = (level-1)/Area.LevelPerArea;
			// If the next level's area is still locked, the mark goes on the level before it, e.g.
			// the last level of the previous area.
			if(Areas[AreaNumber].IfAvailable)
			{
				LevelMark.transform.parent = GetLevelNTransform(PlayerData.NextNotPlayedLevel);
				LevelMark.transform.localPosition = Vector3.zero;
				LevelMark.transform.localScale = Vector3.one;
				LevelMark.gameObject.active = true;
			}
			else
			{
				LevelMark.transform.parent = GetLevelNTransform(PlayerData.NextNotPlayedLevel-1);
				LevelMark.transform.localPosition = Vector3.zero;
				LevelMark.transform.localScale = Vector3.one;
				LevelMark.gameObject.active = true;
			}

		}
	}
	public void AreaCostInitialize()
	{
		for(int i = 0 ; i < Areas.Length ; i++)
		{
			Areas[i].CostInitialize(GameInfo.AreaUnlockInfo[i,0],GameInfo.AreaUnlockInfo[i,1]);
		}
	}

	public void ShowAds()
	{
		MainMenuPageSwitch.instance.ShowAds();
	
		GlobalData.MissionMenuAdsLastPressed = Time.time;
		Invoke("TimeUp",5);
	}
	public void PopUpConfirmWindow(int AreaNum)
	{
		int DesiredDiamond = CalDesiredDiamond(AreaNum);
		PopUpWindow.instance.PopUnlockArea(AreaNum,DesiredDiamond);
	}
	public int CalDesiredDiamond(int AreaSelected)
	{
		int DesiredDiamond = 0;
		// AreaSelected is 1-based: it sums the cost column of every locked area from index 0 to
		// AreaSelected-1, e.g. locked areas costing 100 and 200 with AreaSelected 2 give 300.
		for(int i = 0 ; i <= AreaSelected-1 ; i++)
		{
			if(Areas[i].IfAvailable == false)
				DesiredDiamond += GameInfo.AreaUnlockInfo[i,1];
		}
		return DesiredDiamond;
	}
	//should unlock previous areas 
	public void Unlock(int area)
	{
		// Reports only areas that were locked, but calls UnLockWithDiamond on every area up to the
		// chosen one.
		for(int i = 0 ; i <= area-1	 ; i++)
		{	
			if(Areas[i].IfAvailable == false)
				Platform.flurryEvent_AreaUnlockByGem(i+1);
			Areas[i].UnLockWithDiamond();
		}
	}
	public override void Hide ()
	{
		if(IsInvoking("FreeBallCountDown"))
			CancelInvoke("FreeBallCountDown");
		base.Hide();
	}
	private Vector3 CalculateScrollAmount(int levelnum)
	{
		// Rows hold six levels. Level 1 gives row 0 and no offset, level 7 gives row 1 and 450,
		// level 13 gives 2*500-50 = 950, and rows above 7 use -75, e.g. row 8 gives 3925.
		levelnum --;
		int LineNum = levelnum/6;		
		Vector3 result = new Vector3(0,500*LineNum-50,0);
		if(LineNum>7)
		{
			result = new Vector3(0,500*LineNum-75,0);
		}
		else if(LineNum < 1)
		{
			result = new Vector3(0,0,0);
		}
		else if(LineNum == 1)
		{
			result = new Vector3(0,450,0);
		}
		return result;
	}
	
	public void MoveLevelMark(GameObject Target)
	{
		// Restarts the scale tween from its start each time; unlike Mark_FirstNotPlayedLevel, this
		// does not reset the mark's local scale.
		LevelMarkTween.ResetToBeginning();
		LevelMarkTween.PlayForward();
		LevelMark.transform.parent = Target.transform;
		LevelMark.transform.localPosition = Vector3.zero;
	}
}
