/// <summary>
/// Popup coordinator registered as a static instance in Awake and cleared in OnDestroy; it keeps at
/// most one popup open at a time. Each Pop method first closes the open popup through ClosePopups,
/// which picks the close routine from PopType. It then enables BackCollider, sets PopUpActive,
/// shows the mask and sets PopType. Each Close method undoes this and resets PopType to Empty;
/// PopQuitAd skips the close-first step. Closing an exit-ads popup this way also quits the ad.
/// ConfirmToUnlock charges the cost and unlocks the area when the balance suffices. Otherwise it
/// swaps in the need-more-diamond popup: cost 50 against 30 owned shows 20.
/// </summary>
public class PopUpWindow : MenuPage {
	public bool PopUpActive=false;
	public static PopUpWindow instance;
	public PopUpWindowType PopType;
	
	public ExitAds Eads;
	public AdsReward AdsR;
	public NeedMoreDiamond NeedDia;
	public NeedMoreBall NeedBall;
	public NeedMoreCard NeedCard;
	public ExitGame ExitG;
	public AreaUnlock AUnlock;
	public NoConnection NoConnect;
	
	public UnityEngine.GameObject BackCollider;

	void Awake()
	{
		instance=this;
	}

	// Use this for initialization
	void Start () {
		PopUpActive=false;
	}
	public void ClosePopups()
	{
		switch(PopType)
		{
		case PopUpWindowType.NoBall:
			CloseNoBall();
			break;
		case PopUpWindowType.NoDiamond:
			CloseNeedMoreDiamond();
			break;
		case PopUpWindowType.IfPush:
			break;
		case PopUpWindowType.NoCard:
			CloseNoCard();
			break;
		case PopUpWindowType.IfUnlock:
			CloseUnlockArea();
			break;
		case PopUpWindowType.AdsReward:
			CloseVideoReward();
			break;
		case PopUpWindowType.IfExitAds:
			ConfirmQuitAds();
			break;
		case PopUpWindowType.IfExitGame:
			CloseExitGame();
			break;
		case PopUpWindowType.NoConnection:
			CloseNoConnection();
			break;
		default :
			break;
		}
	}
	public void PopQuitAd()
	{
		Eads.Show();
		PopUpActive=true;
		BackCollider.active=true;
		BlackMask.instance.ShowPopUpMask();
		PopType=PopUpWindowType.IfExitAds;
	}
	public void ConfirmQuitAds()
	{
		BackCollider.active=false;

		PopUpActive=false;
		BlackMask.instance.HidePopUpMask();
		PopType=PopUpWindowType.Empty;
		Eads.Hide();
		MainMenuPageSwitch.instance.QuitAds();
	}
	public void ContinueAds()
	{
		PopUpActive=false;
		BackCollider.active=false;
		BlackMask.instance.HidePopUpMask();
		PopType=PopUpWindowType.Empty;
		Eads.Hide();
		MainMenuPageSwitch.instance.ContinueAds();
	}

	public void PopVideoReward()
	{
		if(PopUpActive)
		{
			ClosePopups();
		}
		BackCollider.active=true;
		PopUpActive=true;
		PopType=PopUpWindowType.AdsReward;
		AdsR.Show();
		BlackMask.instance.ShowPopUpMask();
	}
	public void CloseVideoReward()
	{
		BackCollider.active=false;
		PopUpActive=false;
		BlackMask.instance.HidePopUpMask();
		AdsR.Hide();
		PopType=PopUpWindowType.Empty;
	}

	public void PopNeedMoreDiamond(int Price)
	{
		if(PopUpActive)
		{
			ClosePopups();
		}
		BackCollider.active=true;
		PopUpActive=true;
		PopType=PopUpWindowType.NoDiamond;
		BlackMask.instance.ShowPopUpMask();
		NeedDia.Show(Price);
	}
	public void CloseNeedMoreDiamond()
	{
		BackCollider.active=false;
		PopUpActive=false;
		BlackMask.instance.HidePopUpMask();
		NeedDia.Hide();
		PopType=PopUpWindowType.Empty;
	}

	public void PopNoBall()
	{
		if(PopUpActive)
		{
			ClosePopups();
		}
		BackCollider.active=true;
		PopUpActive=true;
		NeedBall.Show();
		BlackMask.instance.ShowPopUpMask();
		
		PopType=PopUpWindowType.NoBall;
	}
	public void CloseNoBall()
	{
		BackCollider.active=false;
		PopUpActive=false;
		BlackMask.instance.HidePopUpMask();
		NeedBall.Hide();
		PopType=PopUpWindowType.Empty;
	}

	public void PopNoCard()
	{
		if(PopUpActive)
		{
			ClosePopups();
		}
		BackCollider.active=true;
		PopUpActive=true;
		NeedCard.Show();
		BlackMask.instance.ShowPopUpMask();
		
		PopType=PopUpWindowType.NoCard;
	}
	public void CloseNoCard()
	{
		BackCollider.active=false;
		PopUpActive=false;
		BlackMask.instance.HidePopUpMask();
		NeedCard.Hide();
		PopType=PopUpWindowType.Empty;
	}

	public void PopExitGame()
	{
		if(PopUpActive)
		{
			ClosePopups();
		}
		BackCollider.active=true;
		PopUpActive=true;
		PopType=PopUpWindowType.IfExitGame;
		BlackMask.instance.ShowPopUpMask();

		ExitG.Show();
	}
	public void CloseExitGame()
	{
		BackCollider.active=false;
		PopUpActive=false;
		BlackMask.instance.HidePopUpMask();
		ExitG.Hide();
		PopType=PopUpWindowType.Empty;
	}

	public void PopUnlockArea(int clickedarea, int requireddiamond)
	{
		if(PopUpActive)
		{
			ClosePopups();
		}
		BackCollider.active=true;
		PopUpActive=true;
		PopType=PopUpWindowType.IfUnlock;
		BlackMask.instance.ShowPopUpMask();
		
		AUnlock.Show(clickedarea,requireddiamond);
	}
	public void ConfirmToUnlock(int area,int gems)
	{
		int currentgems=PlayerData.PlayerDiamond;
		if(gems>currentgems)
		{
			CloseUnlockArea();
			PopNeedMoreDiamond(gems);
		}
		else
		{
			currentgems-=gems;
			PlayerData.SetDiamond(currentgems);
			PlayerDataDisplay.instance.DiamondDisplay(currentgems);
			CloseUnlockArea();
			
			MissionMenu.MM.Unlock(area);
		}
	}
	public void CloseUnlockArea()
	{
		BackCollider.active=false;
		PopUpActive=false;
		BlackMask.instance.HidePopUpMask();
		AUnlock.Hide();
		PopType=PopUpWindowType.Empty;
	}

	public void PopNoConnection()
	{
		if (PopUpActive)
		{
			ClosePopups();
		}
		BackCollider.active=true;
		PopUpActive=true;
		PopType=PopUpWindowType.NoConnection;
		BlackMask.instance.ShowPopUpMask();
		
		NoConnect.Show();
	}
	public void CloseNoConnection()
	{
		BackCollider.active=false;
		PopUpActive=false;
		BlackMask.instance.HidePopUpMask();
		NoConnect.Hide();
		PopType=PopUpWindowType.Empty;
	}

	void OnDestroy(){
		instance=null;
	}
}
