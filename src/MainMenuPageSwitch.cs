/*
 * Runs the main menu as one screen with a main page (Title, Mission or Mini) and at most one
 * overlay page (store, level detail, settings, daily, big sale or tutorial). NowState tracks the
 * main page, and NowActiveSecPage with SecondaryPageActive tracks the overlay. Awake sets defaults
 * and, once per run, the global data. Start starts Platform once, then schedules
 * disableFakeloading, which schedules Init to choose the first page. Every overlay Show method
 * first closes the open overlay, and the back key unwinds in order: full-screen ad, popups,
 * overlay, main page.
 */
using UnityEngine;
using System;


public class MainMenuPageSwitch : MonoBehaviour {
	public MainMenuState NowState;
	public SecondaryPages NowActiveSecPage;													  
	public bool SecondaryPageActive;
	public  bool Ads;
	/// <summary>
	/// Set in Awake and cleared in OnDestroy; state fields are read and written through it rather
	/// than through this.
	/// </summary>
	public static MainMenuPageSwitch instance = null;
	public int PreviousPressedLevelNumber;
	public UILabel TopicName;

	public Title te;
	public StoreMenu sm;
	public LevelDetail ld;
	public LittleGameMenu lgm;
	public MissionMenu mm;
	public SettingMenu setm;
	public DailyMenu dm;
	public BigSaleMenu bsm;
	public TutorialPage tuto;
	public RelativeStaticPage rsp;
	
	public GameObject SecondaryCollider;
	/// <summary>
	/// Headings shown in TopicName: index 0 for mission, 1 for mini games and 2 for the store.
	/// </summary>
	private string[] TopicNames = {"mission","mini","shop","level"};
	private GameObject obj;
	
	/// <summary>
	/// Static, so it outlives scene reloads and Platform init and billing setup run only on the
	/// first Start of the run.
	/// </summary>
	public static bool hasGlobalInit = false;
	
	void Awake()
	{
		instance = this;
		// Runs before the state fields are set, so the stored defaults and sale end time exist
		// before anything reads PlayerData.
		SetDefaultData();
		NowState = MainMenuState.Title;
		NowActiveSecPage = SecondaryPages.Empty;
		PreviousPressedLevelNumber = 1;
		SecondaryPageActive = false;
		Ads = false;
		GlobalData.LoadingLittleGame = false;
		// GlobalData.MainMenuInitialized keeps this block to the first Awake of the run; returning
		// to the menu from a game skips it.
		if (!GlobalData.MainMenuInitialized) {
			GlobalData.MainMenuInitialized = true;
			GameInfo.Initialize();
			GlobalData.FromGames = false;
			GlobalData.OpenStore = false;
			GlobalData.JustEnterGame = true;
			GlobalData.DailyEntered = false;
			GlobalData.BigsaleEntered = false;
			GlobalData.NextItem = (int)NextShowedItem.Null;

			GlobalData.LastPlayedLevel = PlayerData.GetNextNotPlayed();
			// Level count is the LevelInfo line count minus one minus the header lines, e.g. 60
			// lines with beforelevelstartline 3 gives 56 levels.
			GlobalData.LevelNumbers = FileRead.GetFileLines ("Text/LevelInfo") - 1 - GameInfo.beforelevelstartline;
			
			// Clamps the last played level so the scroll and level lookups never go past the final
			// level.
			if (GlobalData.LastPlayedLevel > GlobalData.LevelNumbers) {
				GlobalData.LastPlayedLevel = GlobalData.LevelNumbers;
			}
			
			GlobalData.TipIndex = -1;
			
			// The device counts as weak only when both limits fail: graphics memory under 120 MB
			// and system memory under 500 MB.
			if (SystemInfo.graphicsMemorySize < 120 && SystemInfo.systemMemorySize < 500) {
				GlobalData.isGoodDevice = false;
			}
			else
				GlobalData.isGoodDevice = true;

			// On screens no larger than 240 by 320, mini games are banned and the mini game
			// highlight tutorial is marked passed so it never appears.
			if(Screen.height <=320&& Screen.width <=240)
			{
				GlobalData.NeedBanMiniGame = true;
				PlayerData.GetTutorialPassedState();
				PlayerData.SetTutorialPassedState((int)TutorialType.MiniGameHighLight,true);
			}
		}
	}

	// Use this for initialization

	void Start () {


		Input.multiTouchEnabled = false;
		if(!hasGlobalInit)
		{
			Platform.init();	
			Platform.createBilling();
			hasGlobalInit = true;
		}
		
		// The free-ball cooldown is seeded with server time only when online and nothing is stored
		// yet (-1).
		if(Platform.IfOnline() && PlayerData.GetLastFreeBallTime() == -1)
		{
			PlayerData.SetLastFreeBallTime(Platform.GetServerTime());
		}
		PlayerData.DataInitial();
		// IsToday also stores today's date, so the daily reward flag is reset only on the first
		// launch of a new day.
		if (!IsToday ()) {
			PlayerData.HasGetReward = false;
			PlayerData.SetHasGetReward (PlayerData.HasGetReward);
		}

		TopicName.text = TopicNames[0];

		// Skipped once the fake loading has ended in this run, so later returns to the menu do not
		// call disableFakeloading or Init from here.
		if(!Platform.hasWaitFakeLoadingOver)
		{
			Invoke("disableFakeloading",Platform.lanuchWaitTime);
		}
	}

	public void disableFakeloading()
	{
		
		// Schedules a daily reward reminder, a login hint after 3*24*3600*1000 = 259,200,000 ms,
		// and a sale deadline reminder only while the sale is unsold and its delay is not
		// negative.
		if(PlayerData.NotifyOn)
		{
			Platform.setNotification((int)NotificationType.DailyReward, PlayerData.HasGetReward, 0, "Rolling Ball", Platform.notification[0]);
			Platform.setNotification((int)NotificationType.HintLogin, false, 3*24*3600*1000, "Rolling Ball", Platform.notification[1]);
			
			if(!PlayerData.SaleSellOut && GenericFunction.GetSaleEndPushDelay() >= 0)
				Platform.setNotification((int)NotificationType.SaleDeadLine, false, GenericFunction.GetSaleEndPushDelay(), "Rolling Ball", Platform.notification[2]);
		}
		
		Platform.disableFakeLoading();
		Platform.hasWaitFakeLoadingOver = true;
		// The first-launch ad event is counted only when the small full-screen ad is ready before
		// it is shown.
		if (PlayerData.GetFirstIn () && Platform.isFullScreenSmallReady ()) {
			Platform.flurryEvent_FirstInAdsShowedTimes();
		}
		Platform.showFullScreenSmall();
		
		//show feature view
		Platform.showFeatureView();
		
		// Init runs half a second after loading ends.
		Invoke("Init",0.5f);
	}
	public void Init ()
	{
		if (AudioController.instance != null) {
			AudioController.instance.play (AudioType.MainMenuBgm);
		}
		// Starts from Title, may open the daily overlay, then switches to the page of the last
		// played game type, and may open the store. ShowStoreMenu closes the daily overlay first.
		// Both request flags are cleared at the end so they act only once.
		instance.SwitchToTitle ();
		if (GlobalData.NeedShowDailyInMissionMenu && !GlobalData.OpenStore && Platform.canShowDailyBonus()) {
			ShowDailyMenu ();

		}
		if (GlobalData.LastPlayedGameType == GameType.Mini) {
			instance.SwitchToLittleGameMenu ();
		} else if (GlobalData.LastPlayedGameType == GameType.Mission) {
			instance.ShowMissionMenu ();
		}
		if (GlobalData.OpenStore) {
			instance.ShowStoreMenu ();
		}
		GlobalData.OpenStore = false;
		GlobalData.NeedShowDailyInMissionMenu = false;
	}
	
	void OnDestroy()
	{
		instance = null;
	}
	public void ButtonClicked(GameObject button)
	{
		AudioController.instance.play (AudioType.Click);
	}


	public void PlayPressed()
	{
		// The 0.2 s delay is checked with IsInvoking elsewhere so other page switches don't fight
		// a queued switch.
		Invoke("ShowMissionMenu",1f*0.2f);	
	}
	
	public void TitlePressed()
	{
		Invoke ("SwitchToTitle",1f*0.2f);
	}
	
	public void SwitchToTitle ()
	{
		Platform.showFeatureView();
		mm.Hide();
		te.Show();
		rsp.Hide();
		instance.NowState = MainMenuState.Title;
	}
	public void MissionClicked()
	{
		Platform.flurryEvent_FunctionButtonClickTime("Mission");
		ShowMissionMenu();
	}
	public void ShowMissionMenu()
	{
		
		Platform.showFeatureView();
		// Skipped when already on Mission, so repeated presses do not reset the page.
		if(instance.NowState != MainMenuState.Mission)
		{
			TopicName.text = TopicNames[0];
			te.Hide();
			mm.Show();
			rsp.Show();
			// Resets to the no-ad layout, then uses the ad layout only when online, with no
			// pending rate prompt and ads not removed.
			rsp.SetNoAdPos();
			
			if(Platform.IfOnline() && !PlayerData.ShouldRate && !Platform.getAdFree())
				rsp.SetHaveAdPos();

			LockMissionButton();
			lgm.Hide();
			PlayerDataDisplay.instance.Display();
			instance.NowState = MainMenuState.Mission;
		}
	}
	public void LockMissionButton()
	{
		rsp.LockMissionButton();
	}
	public void UnLockMissionButton()
	{
		rsp.UnLockMissionButton();
	}
	
	public void MiniClicked()
	{
		Platform.flurryEvent_FunctionButtonClickTime("Mini");
		SwitchToLittleGameMenu();
	}
	public void SwitchToLittleGameMenu()
	{
		// Ignored while a switch to Title is queued, so the delayed SwitchToTitle does not run
		// after this page is shown.
		if(IsInvoking("SwitchToTitle"))
			return;
		
		Platform.showFeatureView();
		UnLockMissionButton();

		// If the mini game highlight tutorial is running, this press advances it; otherwise the
		// tutorial is marked passed so it will not start later.
		if(TutorialManager.instance.isInTutorial && TutorialManager.instance.currentTutorial == TutorialType.MiniGameHighLight)
			TutorialManager.instance.onButtonClick();
		else
			PlayerData.SetTutorialPassedState((int)TutorialType.MiniGameHighLight,true);
		TopicName.text = TopicNames[1];
		te.Hide();
		mm.Hide();
		rsp.Show();
		rsp.SetNoAdPos();
		if(Platform.IfOnline() && !PlayerData.ShouldRate && !Platform.getAdFree())
			rsp.SetHaveAdPos();
		PlayerDataDisplay.instance.Display();
		lgm.Show();
		
		instance.NowState = MainMenuState.Mini;
	}


	public void StoreClicked()
	{
		Platform.flurryEvent_FunctionButtonClickTime("Store");
		ShowStoreMenu();
	}
	
	public void ShowStoreMenu()
	{
		// Closes any open overlay first so NowActiveSecPage always names the one overlay on
		// screen.
		if(instance != null)	
		{
			if(instance.SecondaryPageActive)	
				CloseSecondaryPages();
		}
		// The store hides the feature view and uses the no-ad layout; the Store case in
		// CloseSecondaryPages restores both.
		Platform.hideFeatureView();
		rsp.SetNoAdPos();
		BlackMask.instance.ShowSecondaryMask();
		SecondaryCollider.active = true;
		TopicName.text = TopicNames[2];
		sm.Show();
		instance.NowActiveSecPage = SecondaryPages.Store;
		instance.SecondaryPageActive = true;
	}
	
	public void ShowLevelDetail (GameObject obj)
	{
		// Pressing level 1 advances the tutorial. The collider is turned on at once to block input
		// during the 0.3 s before the detail page appears.
		int ButtonNumber = obj.GetComponent<LevelButton> ().GetClickedLevel();
		if(ButtonNumber == 1)
			TutorialManager.instance.onButtonClick();
	
		mm.MoveLevelMark(obj);
		MainMenuPageSwitch.instance.PreviousPressedLevelNumber = ButtonNumber;
		SecondaryCollider.active = true;
		Invoke("DelayedLDShow",0.3f);
	}
	void DelayedLDShow()
	{
		if(instance != null)
		{
			if(instance.SecondaryPageActive)
				CloseSecondaryPages();
		}
		BlackMask.instance.ShowSecondaryMask();
		instance.NowActiveSecPage = SecondaryPages.Detail;
		instance.SecondaryPageActive = true;
		ld.Show();
	}
	
	public void SettingClicked()
	{
		Platform.flurryEvent_FunctionButtonClickTime("Setting");
		ShowSettingMenu();
	}
	public void ShowSettingMenu()
	{
		if(instance != null)
		{
			if(instance.SecondaryPageActive)
				CloseSecondaryPages();
		}
		BlackMask.instance.ShowSecondaryMask();
		SecondaryCollider.active = true;
		instance.NowActiveSecPage = SecondaryPages.Setting;
		instance.SecondaryPageActive = true;
		setm.Show();
	}
	
	public void DailyClicked()
	{
		Platform.flurryEvent_FunctionButtonClickTime("Daily");
		ShowDailyMenu();
	}
	public void ShowDailyMenu()
	{
		// The daily page opens only when the platform allows it; otherwise the no connection popup
		// is shown and the overlay state is left alone.
		if(Platform.canShowDailyBonus())
		{
			if(instance != null)
			{
				if(instance.SecondaryPageActive)
					CloseSecondaryPages();
			}
			BlackMask.instance.ShowSecondaryMask();
			SecondaryCollider.active = true;
			instance.NowActiveSecPage = SecondaryPages.Daily;
			instance.SecondaryPageActive = true;
			dm.Show();
			
		}
		else
			PopUpWindow.instance.PopNoConnection();
	}
//bigsale	
	public void BigsaleClicked()
	{
		Platform.flurryEvent_ShowBigSaleByClickTimes();
		ShowBigSaleMenu();
	}
	public void ShowBigSaleMenu()
	{
		if(instance != null)
		{
			if (instance.SecondaryPageActive)
				CloseSecondaryPages ();
		}
		BlackMask.instance.ShowSecondaryMask ();
		SecondaryCollider.active = true;
		instance.NowActiveSecPage = SecondaryPages.BigSale;
		instance.SecondaryPageActive = true;
		bsm.Show ();
	}
//bigsale end
	public void HelpClicked()
	{
		Platform.flurryEvent_FunctionButtonClickTime("Help");
		ShowTutorial();
	}
	public void ShowTutorial()
	{
		if(instance != null)
		{
			if(instance.SecondaryPageActive)
				CloseSecondaryPages();
		}
		BlackMask.instance.ShowSecondaryMask();
		SecondaryCollider.active = true;
		instance.NowActiveSecPage = SecondaryPages.Tutorial;
		instance.SecondaryPageActive = true;
		PlayerData.SetTutorialPassedState((int)TutorialType.NormalTutorial,true);
		tuto.Show();
	}
	/// <summary>
	/// Each case hides its page and calls SecondaryStateUpdate to clear the mask, collider and
	/// flags. Does nothing when no overlay is open.
	/// </summary>
	public void CloseSecondaryPages()
	{
		if(instance.SecondaryPageActive)
		{
			switch(instance.NowActiveSecPage)
			{
				case SecondaryPages.Daily:
					dm.Hide();
					SecondaryStateUpdate();
					// Closing the daily page opens the big sale if it hasn't been entered this
					// run, isn't sold out and SaleEndDate isn't past (a difference of zero or
					// fewer ticks). SecondaryStateUpdate has already run, so this opens a fresh
					// overlay.
					if(!GlobalData.BigsaleEntered&&!PlayerData.SaleSellOut)
					{
						if(DateTime.Now.Subtract(PlayerData.SaleEndDate).Ticks<=0)
						{
							ShowBigSaleMenu();
						}
					}
					break;
				case SecondaryPages.Detail:
					ld.Hide();
					SecondaryStateUpdate();
					break;
				case SecondaryPages.Setting:
					setm.Hide();
					SecondaryStateUpdate();
					break;
				case SecondaryPages.Tutorial:
					tuto.Hide();
					SecondaryStateUpdate();
					break;
				case SecondaryPages.Store:
					sm.Hide();
					Platform.showFeatureView();						
					rsp.SetNoAdPos();
					if(Platform.IfOnline() && !PlayerData.ShouldRate&& !Platform.getAdFree())
					{
					rsp.SetHaveAdPos();	
						
					}
					// Restores the heading of the page under the store: the mission heading in the
					// Mission state, the mini heading otherwise.
					if(instance.NowState == MainMenuState.Mission)
					{
						
						TopicName.text = TopicNames[0];
					}
					else
					{
						TopicName.text = TopicNames[1];
					}
					SecondaryStateUpdate();
					break;
				case SecondaryPages.BigSale:
					bsm.Hide();
					SecondaryStateUpdate();
					// The ad layout is applied only if the page holding it is still active.
					if(Platform.IfOnline() && !PlayerData.ShouldRate&& !Platform.getAdFree() && rsp.gameObject.active == true)
					{
						rsp.SetHaveAdPos();
					}
					break;

				default:
					SecondaryStateUpdate();	
					break;
			}	
		}
	}
	
	/// <summary>
	/// Shared cleanup for every close path, leaving the overlay state as Empty with the mask and
	/// input blocker off.
	/// </summary>
	private void SecondaryStateUpdate()
	{
		BlackMask.instance.HideSecondaryMask();
		SecondaryCollider.active = false;
		instance.SecondaryPageActive = false;
		instance.NowActiveSecPage = SecondaryPages.Empty;
	}
	public void ShowAds()
	{		
		AdvertisementSystem.instance.Show();
		// Ads records whether the ad system page is open; QuitAds clears it, but ContinueAds only
		// resumes time and keeps it set.
		instance.Ads = true;
	}
	public void QuitAds()
	{
		AdvertisementSystem.instance.TimeScaleResume();
		AdvertisementSystem.instance.Hide();
		instance.Ads = false;
	}
	public void ContinueAds()
	{
		AdvertisementSystem.instance.TimeScaleResume();
	}

	public void ShowAdsReward()
	{
		
		PopUpWindow.instance.PopVideoReward();

	}
	void Update()
	{
		if (Input.GetKeyDown (KeyCode.Escape))
		{
			// The back key does nothing while MainMenuFakeProgress exists; next it closes a
			// showing full-screen ad before any menu action.
			if(MainMenuFakeProgress.instance != null)
			{
				return;
			}
			if(Platform.isFullScreenSmallShowing())
			{
				Platform.hideFullScreenSmall();
				return;
			}
			Back();
		}
	}
#region BackKeyPressed
	public void BackClicked()
	{
		Platform.flurryEvent_FunctionButtonClickTime("Back");
		Back();
	}
	public void Back()
	{
		// Only the first matching case acts per press: a full-screen ad, then popups, then an
		// overlay, then the main page.
		if (Platform.isFullScreenSmallShowing())
		{
			Platform.hideFullScreenSmall();
			return;
		}
		if(PopUpWindow.instance.PopUpActive)
		{
			PopUpWindow.instance.ClosePopups();
			return;
		}
		if(!PopUpWindow.instance.PopUpActive && !AdvertisementSystem.instance.AdActive)		
		{	
			if (instance.SecondaryPageActive)
				CloseSecondaryPages();
			else
				ReturnToLastPage();		
		}
		
	}
	public void ReturnToLastPage()
	{
		// Mission goes back to Title unless that switch is queued, Mini goes back to Mission, and
		// Title asks to exit unless a Mission switch is queued.
		if(instance.NowState == MainMenuState.Mission)
		{
			if(!IsInvoking("SwitchToTitle"))
				TitlePressed();
		}
		else if(instance.NowState == MainMenuState.Mini)
		{
			ShowMissionMenu();
		}
		else if(instance.NowState == MainMenuState.Title&&!IsInvoking("ShowMissionMenu"))
		{
			PopUpWindow.instance.PopExitGame();
		}
	}
#endregion
	private bool IsToday()
	{
		int year = DateTime.Now.Year;
		int month = DateTime.Now.Month;
		int day = DateTime.Now.Day;
		// Builds the year followed by a two-digit month and a two-digit day, e.g. month 3 and day
		// 7 add 03 and 07 after the year. Compared as an int with the stored value, which is
		// overwritten when they differ.
		string timeStr = year.ToString()+ month.ToString("00") + day.ToString("00");
		int time =int.Parse (timeStr);
		if (time == PlayerData.GetCurrentTime()) {
			return true;	
		} else {
			PlayerData.SetCurrentTime (time);
			return false;
		}

	}
	
	void SetDefaultData() {
		PlayerData.SetDefaultPlayerData(0, 0, 2, 500);
		// init sale time data
		if(!PlayerPrefs.HasKey(PlayerData.SaleEnd_Year))
		{
			DateTime endtime = DateTime.Now.AddDays(2);
			PlayerData.SetSaleEndTime(endtime.Year, endtime.Month, endtime.Day, endtime.Hour, endtime.Minute, endtime.Second);
		}
	}

	public void Restore()
	{
		// Wipes every PlayerPrefs key, rewrites the defaults, then reloads lives, stars and cards.
		// PlayerPrefs.GetInt returns 0 for any missing key.
		PlayerPrefs.DeleteAll();
		SetDefaultData();
		
		PlayerDataInitialize();
		//reset other setting
		PlayerData.SettingReset();
		//some data must be initial
		PlayerData.DataInitial();
		if (!AudioController.instance.IsAudioPlaying (AudioType.MainMenuBgm)) {
			AudioController.instance.play (AudioType.MainMenuBgm);
		}
	}
	public void AddCoin()
	{
		// Adds 1000 diamonds and stores the new total at once.
		PlayerData.PlayerDiamond += 1000;
		PlayerData.SetDiamond(PlayerData.PlayerDiamond);
	}

	void PlayerDataInitialize()
	{
		PlayerData.Level_SetLifes(PlayerPrefs.GetInt("DefaultLife"));
		PlayerData.SetTotalStars(PlayerPrefs.GetInt("DefaultStars"));
		PlayerData.Level_SetCards(PlayerPrefs.GetInt("DefaultCards"));
		
	}
}
