/*
 * Runs one level session as a scene singleton. Start reads the level number, its five-entry time
 * ladder and the player's balls, cards and stars, then primes the menu manager. The first call to
 * PlayerFirstMoved starts the clock, and each call spends a ball unless a free card is active.
 * PlayerDied resets the scene through the reset manager and opens an out-of-balls offer when none
 * are left. Passed freezes the time and, one second later, records the best time, stars and
 * progress. Exits go through a 0.3-second delayed load of the "loading" scene, while Restart
 * rebuilds the level in place and reruns Start.
 */
using UnityEngine;

public class LevelGameManager : BaseGameManager {
	
	/// <summary>
	/// Set in Awake and cleared in OnDestroy, so other scripts reach this manager only while its
	/// scene exists.
	/// </summary>
	public static LevelGameManager instance;	
	
	public int NowLevel = 0;
	/// <summary>
	/// Counted through BallDeathIncrement. On each scene exit or restart it is reported as a grade
	/// bucket, and Start zeroes it.
	/// </summary>
	private int BallDeath;
	public int VideoRewardGet;
	
	public BallMove Player;
	public ResetManager rm;
	public LevelGameMenuManager LGmenumanager;
	
	/// <summary>
	/// Ball count. It starts from GlobalData.LevelBallLimit, plus 5 with the upper-limit option,
	/// and goes down by one per move while no free card is active.
	/// </summary>
	private int PlayerLifes;
	public int FreePlayCard;
	public int PlayerStars;
	public int PlayerAddFive;
	/// <summary>
	/// Stored best time for this level, read in Start. A value of 0 means no recorded win, tested
	/// with FloatEqual.
	/// </summary>
	public float HistoryBest;
		
	/// <summary>
	/// Index of the star threshold the clock is currently racing. It reaches 5 once every threshold
	/// has passed, which stops further checks.
	/// </summary>
	private int nowTimelevel;
	private bool FreeCardHintPoped = false;
	private int BallLimit;
	
	/// <summary>
	/// While true, moves cost no ball and reaching zero balls does not end the run.
	/// </summary>
	public bool FreeCardUsing = false;
	public bool Started = false;
	public bool NeedResetInNoCard = false;
	public bool UseCardFromNoBall = false;
	public bool UseAddFiveFromNoBall = false;
	
	/// <summary>
	/// Thresholds in seconds, counted from the first move. Update shows the gap between
	/// neighbouring entries as the bar length, so the entries are cumulative.
	/// </summary>
	private int[] LevelTimeLadder = new int[5];
	
	/// <summary>
	/// Time.time at the first move. Every elapsed time in this class is Time.time minus this value.
	/// </summary>
	private float StartTime;
	private float PlayedTime;
	/// <summary>
	/// Set by Passed. It stops SetTime from overwriting the final time and makes Pause do nothing.
	/// </summary>
	private bool Finished = false;
	
	void Awake()
	{
		BallDeath = 0;
		instance = this;
		
		Application.targetFrameRate = 45;
		GlobalData.OpenStore = false;
		
		FreeCardHintPoped = false;
		
		BallLimit = GlobalData.LevelBallLimit;
		
		Platform.flurryEvent_LevelStartTimes( GlobalData.NextLoadedLevel );
	}
	
	void OnDestroy()
	{
		// Cards and add-five counts are written back before the singleton is cleared.
		PlayerDataWrite();
		instance = null;
	}
	
	/// <summary>
	/// Restart also calls this, so every field reset here returns the session to its opening state.
	/// </summary>
	public override void Start() {
		base.Start();
		
		VideoRewardGet = 0;
		
		//set LevelModePlayed to true
		if( !PlayerData.LevelModePlayed )
			PlayerData.SetLevelModePlayed( true );
		
		BallDeath = 0;
		nowTimelevel = 0;
		Finished = false;
		Started = false;
		
		//set next level to load
		NowLevel = GlobalData.NextLoadedLevel;
		
		//set first play level
		if (PlayerData.Level_GetFirstPlay(NowLevel)) {
			Platform.flurryEvent_LevelFirstPlayTimes(NowLevel);
			PlayerData.Level_SetFirstPlay(NowLevel, false);
		}
		
		// Must come before the time bar reset below, which reads entry 0 of this array.
		LevelTimeLadder = GameInfo.GetLevelTimeLadder( NowLevel );
		
		// NowLevel has to be set first, because the star count is loaded per level.
		PlayerDataLoad();
		
		HistoryBest = PlayerData.Level_GetBest(NowLevel);
		
		FreeCardUsing = false;
		
		//use a free card at the start of game
		if( GlobalData.StartWithCard ) {
			SetLifeNumberColor();
			FreeCardUsing = true;
		}
		
		LGmenumanager.InGameMenuInitial( PlayerLifes, 0 );
		// The first bar covers the whole first threshold. For a ladder of {20,30,40,50,60} it is
		// 20 seconds.
		LGmenumanager.InGameMenuResetTimeBar( LevelTimeLadder[nowTimelevel] );

	}
	
	void Update () {
		
		// Any moving touch on Android, or a mouse click elsewhere, hides the slide hand hint.
		if(Application.platform == RuntimePlatform.Android)
		{
			if(Input.touchCount > 0)
			{
				if( Input.GetTouch(0).phase != TouchPhase.Stationary )
					LevelGameMenuManager.instance.hideSlidehand();
			}
			
		}
		else if(Input.GetMouseButtonDown(0))
			LevelGameMenuManager.instance.hideSlidehand();
		
		//time ladder
		if( Started && GameState == GameState_Running && nowTimelevel < 5 && (Time.time - StartTime) > LevelTimeLadder[nowTimelevel] ) {
			
			nowTimelevel++;
			
			if(nowTimelevel < 5) {
				LGmenumanager.InGameMenuResetTimeBar( LevelTimeLadder[nowTimelevel] - LevelTimeLadder[nowTimelevel - 1] );
			}
			LGmenumanager.InGameMunuStarMinus();
		}
		
		
		//key event
		if(Input.GetKeyDown(KeyCode.Escape)) {
			
			if(FakeProgressBar.instance != null)
				return;
			
			if(Platform.isFullScreenSmallShowing()) {
				Platform.hideFullScreenSmall();
				
				return;
			}
			
			if(InGamePopUps.instance != null && InGamePopUps.instance.IGType != InGamePopType.Empty) {
				InGamePopUps.instance.Close();
				
				return;
			}
			
			if(LevelGameMenuManager.instance != null && LevelGameMenuManager.instance.pm.gameObject.active ) {
				Resume();
				
				return;
			}
			
			if(GameState == GameState_Running) {
				Pause();
				
				return;
			}			
		}
		
	}
	
	public void BallDeathIncrement() {
		BallDeath++;
	}
	
	/// <summary>
	/// Chooses the first state after loading. Level 1 shows the tutorial until it is passed.
	/// Arrival from the previous level pauses on the time ladder page. Anything else runs with
	/// music.
	/// </summary>
	public void FakeLoadingComplete() {
		
		//tutorial or gamestart
		if( NowLevel == 1 && !PlayerData.HasPassedTutorial((int)TutorialType.NormalTutorial) ) {
			Platform.flurryEvent_OnTutorialShow("Level");
			TutorialManager.instance.onHintNormal();
		} else if( GlobalData.FromPreLevel ) {
			GameState = GameState_Pause;
			ShowTimeLadderPage();
		} else {
			Time.timeScale = 1;
			GameState = GameState_Running;
			AudioController.instance.play(AudioType.InGameBgm);
		}
		
		
	}
	
	public void ShowCheckPointHint() {
		LGmenumanager.igm.ActiveCheckPointHint();
	}
	
	public void ShowFinishNAHint() {
		LGmenumanager.igm.ActiveFinishNAHint();
	}
	
	public void	setFinished(bool b) {
		Finished = b;
	}

	public bool getFinished() {
		return Finished;
	}
	
	public void AddLife(int AddNumber) {
		
		AudioController.instance.play(AudioType.Pick);
		
		PlayerLifes += AddNumber;
		LGmenumanager.InGameMenuSetLife( PlayerLifes );
		LGmenumanager.igm.ActiveAddBallHint( AddNumber );
		Platform.flurryEvent_LevelGetAddBall(NowLevel);
	}
	
	public void ShowTutorial() {
		LGmenumanager.ShowTutorial();
		GameState = GameState_Pause;
	}
	
	public void ShowTimeLadderPage() {
		LGmenumanager.ShowTimeLadderPage();
	}
	
	/// <summary>
	/// Restores time and music but leaves GameState unchanged.
	/// </summary>
	public void ResumeTimeScale() {
		Time.timeScale = 1;
		AudioController.instance.play(AudioType.InGameBgm);
	}
	public override void PlayerFirstMoved(){
		if( !Started ) {
			
			Started = true;
			
			StartTime = Time.time;
			// Repeats every 0.05 s until Restart cancels it.
			InvokeRepeating("SetTime", 0, 0.05f);
		}
		
		
		
		if( !FreeCardUsing ) {
			
			// With one ball left, this call drops it to 0. The next call while no card is active
			// calls GameOver.
			if( PlayerLifes >= 1 ) {
				PlayerLifes--;
			
				LGmenumanager.igm.MovedShow();
			
				LGmenumanager.InGameMenuSetLife( PlayerLifes );
			
				// The ball count itself is not written here, but cards and add-five are saved on
				// every move.
				PlayerDataWrite();
			}
			else
				GameOver();
			
		}
		
	}
	
	/// <summary>
	/// Deaths never cost a ball here, since balls are spent on moves. At zero balls with no card,
	/// the game pauses on the add-five gift until PlayerData.AddFiveGifted is set, and on the
	/// no-ball panel after that.
	/// </summary>
	public override void PlayerDied() {
		
		rm.Reset();
		
		if ( !FreeCardUsing && PlayerLifes == 0 ) {
			GameState = GameState_Pause;
			
			// Time scale 0 freezes the scene until VideoReward, UseAddFive, UseFreeCard or
			// OverUseCard sets it back to 1.
			Time.timeScale = 0;
			
			if (!PlayerData.AddFiveGifted) {
				LGmenumanager.ShowGiftAddFive();
			}
			else {
				LGmenumanager.ShowNoBall();
			}
		}
		
		
		
	}
	
	void SetTime() {
		// After Finished is set, the display keeps the final time that Passed wrote.
		if (!Finished) {
			LGmenumanager.UpdateTime(Time.time - StartTime);
		}
	}
	
	public void HistoryBestWrite() {
		
		// Example: with a best of 42.5, a time of 40.1 is saved and a time of 45 is ignored. A
		// best of 0 always takes the new time.
		if( FloatEqual(0, HistoryBest) || PlayedTime < HistoryBest ) 
		{
			PlayerData.Level_SetBest(NowLevel, PlayedTime);
			PlayerData.SaveData();
		}
		
	}
	
	public void PlayerDataLoad() {
		PlayerLifes = GlobalData.LevelBallLimit;
	
		
		if( PlayerData.UpperLimitAvailable )
			PlayerLifes += 5;
		
		FreePlayCard = PlayerData.PlayerCard;
		
		//stars and adbll
		PlayerStars = PlayerData.Level_GetStars(NowLevel);
		
		PlayerAddFive = PlayerData.Level_GetAddFive();
	}
	
	/// <summary>
	/// Only cards and add-five stock are written here; the ball count is not persisted.
	/// </summary>
	private void PlayerDataWrite() {
		PlayerData.Level_SetCards(FreePlayCard);
		PlayerData.Level_SetAddFive(PlayerAddFive);
	}
	
	/// <summary>
	/// Grants one ball and resumes from the out-of-balls pause.
	/// </summary>
	public void VideoReward() {
		//update ball number
		VideoRewardGet++;
		PlayerLifes++;
		LGmenumanager.InGameMenuSetLife( PlayerLifes );
		//resume
		Time.timeScale = 1;
		GameState = GameState_Running;
		//hide ball panel
		LGmenumanager.nbm.Hide();
	
	}
	
	public void UseAddFive() {
		// Reloaded from PlayerData first, so purchases made since Start count. With none left, it
		// pops NoAddFive and the game stays paused.
		PlayerAddFive = PlayerData.PlayerAddFive;
		
		if(PlayerAddFive <= 0) {
			InGamePopUps.instance.Pop(InGamePopType.NoAddFive);
			return;
		}
		
		LGmenumanager.igm.AddFiveUsedShow();
		
		PlayerLifes += 5;
		LGmenumanager.InGameMenuSetLife( PlayerLifes );
		PlayerAddFive --;
		PlayerData.Level_SetAddFive(PlayerAddFive);
		Time.timeScale = 1;
		GameState = GameState_Running;
	}
	
	/// <summary>
	/// Refuses while a card is active or when none are left. Otherwise it resumes if called from a
	/// lost state or the no-ball panel, keeps the card active for later restarts, and saves the new
	/// count at once.
	/// </summary>
	public void UseFreeCard() {
		
		//using free card
		if(FreeCardUsing) {
			InGamePopUps.instance.Pop(InGamePopType.CardUsing);
		}
		//no free cards
		else if( FreePlayCard <= 0 ) {
			InGamePopUps.instance.Pop(InGamePopType.NoCard);
		}
		else {
			Platform.flurryEvent_LevelUseCard(NowLevel);
		
			//use card when lose to return
			if(NeedResetInNoCard) {
				NeedResetInNoCard = false;
				Time.timeScale = 1;

				GameState = GameState_Running;
			}
			
			//use card when noball
			if(UseCardFromNoBall) {
				
				Time.timeScale = 1;
				GameState = GameState_Running;
			}
			
			GlobalData.StartWithCard = true;
			FreeCardUsing = true;
			FreePlayCard--;
			
			PlayerData.Level_SetCards(FreePlayCard);
			
			SetLifeNumberColor();
			
			FreeCardNumUpdate();
			UpdatePauseMenu();
		}
		
		// Cleared on every path, refusals included.
		if(UseCardFromNoBall)
			UseCardFromNoBall = false;
	}
	
	/// <summary>
	/// Like UseFreeCard, but without the card-in-use check. It always resumes and updates the over
	/// menu. The lowered count is saved by PlayerDataWrite on pass or destroy.
	/// </summary>
	public void OverUseCard() {
		
		//no free cards
		if( FreePlayCard <= 0 ) {
			InGamePopUps.instance.Pop(InGamePopType.NoCard);
		}
		else {
			Platform.flurryEvent_LevelUseCard(NowLevel);
			
			GlobalData.StartWithCard = true;
			FreeCardUsing = true;
			FreePlayCard--;
		
			SetLifeNumberColor();
			FreeCardNumUpdate();
		
			//resume game
			GameState = GameState_Running;
			Time.timeScale = 1;
			
			LGmenumanager.OverMenuUseCard();
		}
	}
	
	void SetLifeNumberColor() {
		LGmenumanager.InGameMenuLifeColor( Color.green );
	}
	
	void FreeCardNumUpdate() {
		LGmenumanager.PauseMenuSetFreeCardNum(FreePlayCard);
	}
	
	void UpdatePauseMenu() {
		LGmenumanager.PauseMenuUpdate();
	}
	
	/// <summary>
	/// The clock and game freeze at once, and the result handling waits one second.
	/// ReturnToMainMenu and Restart cancel that pending call.
	/// </summary>
	public void Passed() {
		
		Finished = true;
		
		GameState = GameState_Pause;
		
		PlayedTime = Time.time - StartTime;
		LGmenumanager.UpdateTime(PlayedTime);
	
		Invoke("DelayedPassed", 1.0f);
		
		
	}
	
	void DelayedPassed() {
		
		if( !PlayerData.ShouldRate ) {
		   Platform.showFullScreenSmall();
			Platform.showFeatureView();
		}
		
		// HistoryBestWrite runs later in this method, so the stored best is still 0 only on the
		// first clear of level 1.
		if(NowLevel == 1 && FloatEqual(PlayerData.Level_GetBest(NowLevel), 0)) {
			InGamePopUps.instance.Pop(InGamePopType.Rate);
			
			GlobalData.NeedShowDailyInMissionMenu = true;
			
			PlayerData.SetShouldRate(false);
		}
		
		//After 10 finished, show big sale
		if(NowLevel == 10) {
			
			// Ticks ≤ 0 means the current time is at or before the sale end date.
			if( System.DateTime.Now.Subtract(PlayerData.SaleEndDate).Ticks <= 0 && !PlayerData.GetFinishTen() && !PlayerData.SaleSellOut)
				LGmenumanager.ShowBigSale();
	
			PlayerData.SetFinishTen(true);
		}
		
		// HistoryBest was read in Start, so 0 marks the first win of this level.
		if(FloatEqual(HistoryBest, 0))
			Platform.flurryEvent_LevelFirstWinTimes(NowLevel);
		
		Platform.flurryEvent_LevelWinTimes(NowLevel);
		
		HistoryBestWrite();
		
		PlayerDataWrite();
		
		// Moves the furthest reached level only forward and never past 60.
		if(NowLevel + 1 <= 60 && NowLevel + 1 > PlayerData.NextNotPlayedLevel)
			PlayerData.SetNextNotPlayed(NowLevel + 1);
	
		LGmenumanager.GamePassed();
		
		StarAdd();
		
		PlayerData.EmergencySaveAll();
	}
	
	public void InLevelPurchase() {
		FreePlayCard = PlayerData.PlayerCard;
		LGmenumanager.bsm.PurchaseSuccessUpdate();
	}
	
	/// <summary>
	/// Counts thresholds from the last one backward while the whole seconds played stay below them.
	/// With {20,30,40,50,60} and 35.7 s: 35 beats 60, 50 and 40 and fails at 30, giving 3 stars. A
	/// player who already had 2 gains 1 on the level and the total; stars never go down.
	/// </summary>
	public void StarAdd() {
		
		int previousTotalStars;
		
		int earnedStars = 0;
		
		for(int i = LevelTimeLadder.Length-1; i >= 0; --i) {
			if((int)PlayedTime < LevelTimeLadder[i])
				earnedStars ++;
			else
				break;	
		}
		Platform.flurryEvent_LevelGetStars( NowLevel , earnedStars);
		earnedStars = earnedStars - PlayerStars;
		
		if(earnedStars >= 1) {
			previousTotalStars = PlayerData.PlayerStar;
			PlayerData.Level_SetStars(NowLevel, (PlayerStars + earnedStars));
			PlayerData.SetTotalStars(previousTotalStars + earnedStars);
		}
	}
	
	public void NextLevel() {
		Platform.flurryEvent_LevelNextClick( NowLevel );
		
		// The next scene loads NowLevel+1 with no card and opens on the time ladder page. A locked
		// next level sends the player to the main menu.
		if( NextLevelCheck() ) {
			GlobalData.NextLoadedLevel = NowLevel + 1;
			GlobalData.StartWithCard = false;
			GlobalData.FromGames = true;
			
			GlobalData.FromPreLevel = true;
			
			Invoke("DelayedLoading", 0.3f);
		} else {
			ReturnToMainMenu();
		}
		
	}
	
	public int[] GetTimeLadder() {
		return LevelTimeLadder;
	}
	
	public float GetPlayedTime() {
		return PlayedTime;
	}
	
	public void GameOver() {
		
		if( !PlayerData.ShouldRate ) {
			Platform.showFeatureView();
			Platform.showFullScreenSmall();		
		}
		
		// Called from PlayerFirstMoved with no balls left, so StartTime is already set.
		PlayedTime = Time.time - StartTime;
		LGmenumanager.UpdateTime(PlayedTime);
		Platform.flurryEvent_LevelNoBall( NowLevel );
		AudioController.instance.stop(AudioType.Rolling);
		GameState = GameState_Pause;
		LGmenumanager.GameOver();
		
	}
	
	/// <summary>
	/// Used with a tolerance of 0.0001 to test stored times against 0, meaning no record.
	/// </summary>
	public bool FloatEqual(float x, float y) {
		return Mathf.Abs(x - y) < 0.0001f;
	}
	
	/// <summary>
	/// Returns false past the last level. Crossing into a new area needs that area unlocked, or
	/// total stars at least column 0 of AreaUnlockInfo for its row. Example with 10 levels per
	/// area: level 10 → 11 gives areas 1 and 2, so the check applies.
	/// </summary>
	bool NextLevelCheck() {
		
		int nextLevel = NowLevel + 1;
		
		if( nextLevel > GlobalData.LevelNumbers ) {
			return false;
		}
		
		int AreaLength = Area.LevelPerArea;
		
		// Areas are 1-based; with 6 levels per area, levels 6 and 7 fall in areas 1 and 2.
		int NextLevelArea = (nextLevel-1) / AreaLength + 1;
		
		int NowLevelArea = (NowLevel-1) / AreaLength + 1;
		
		if(NowLevelArea != NextLevelArea) {
			
			if(!PlayerData.GetAreaUnLockType(NextLevelArea)) {
				
				if(PlayerData.PlayerStar < GameInfo.AreaUnlockInfo[NextLevelArea - 1, 0]) {
					return false;	
				}
				
			}	
		}
		
		return true;
	}
	
	public override void ReturnToMainMenu() {
		// Invoke follows scaled time, so without this the delayed load would never fire from a
		// paused scale of 0.
		Time.timeScale = 1;
		
		if(IsInvoking("DelayedPassed"))
			CancelInvoke("DelayedPassed");
		
		Player.rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		
		Player.EnterSoundForbid();
		
		GlobalData.StartWithCard = false;
		
		// Level 0 sends the loading scene back to the menu.
		GlobalData.NextLoadedLevel = 0;
		//backtoMainMenu
		GlobalData.FromGames = true;
		
		GlobalData.FromPreLevel = false;
		
		Invoke ("DelayedLoading", 0.3f);
	}
	
	public void GoToStore() {
		
		GlobalData.OpenStore = true;
		
		ReturnToMainMenu();
		
	}
	
	/// <summary>
	/// Reports the death grade, remembers the level and loads the "loading" scene. Both level
	/// changes and menu exits end here.
	/// </summary>
	public void DelayedLoading() {
		
		Platform.hideFeatureView();
		
		Platform.flurryEvent_LevelBallDeath( NowLevel, CalBallDeathGrade(BallDeath)  );
		
		GlobalData.LastPlayedLevel = NowLevel;
		
		Application.LoadLevel("loading");
	}
	
	public void Reset() {
		// A retry is reported only while balls remain.
		if(PlayerLifes > 0)
			Platform.flurryEvent_LevelRetry( NowLevel );
		Player.Respawn();
	}
	
	/// <summary>
	/// Order matters: pending invokes are cancelled, then the level objects, menu, reset manager
	/// and player are reset. BallDeath is reported before Start zeroes it. Start then reloads the
	/// data, and running time is restored last.
	/// </summary>
	public override void Restart() {
		
		Platform.flurryEvent_LevelRestart( NowLevel );
		
		if(IsInvoking("DelayedPassed"))
			CancelInvoke("DelayedPassed");
		
		CancelInvoke("SetTime");
		LevelInitialize.instance.Restart();
		LevelGameMenuManager.instance.Restart();
		rm.Restart();
		Player.Restart();
		
		GlobalData.FromPreLevel = false;
		
		Platform.flurryEvent_LevelBallDeath( NowLevel, CalBallDeathGrade(BallDeath)  );
		
		Start();
		
		Time.timeScale = 1;
		GameState = GameState_Running;
	}
	
	public override void Pause() {
		// Ignored after a win, so Escape or a focus loss during the one-second delay cannot open
		// the pause menu.
		if(!Finished) {
			base.Pause();
			LGmenumanager.Pause();
			
			AudioController.instance.stop(AudioType.Rolling);
		}
	}
	
	public override void Resume() {
		base.Resume();
		LGmenumanager.Resume();
	}
	
	void OnApplicationFocus( bool focus ) {
		if( !focus ) {
			// Skipped when already paused or while the loading bar exists.
			if(GameState != GameState_Pause && FakeProgressBar.instance == null) {
				PlayerData.EmergencySaveAll();
				Pause();
			}
		}
	}
	
	/// <summary>
	/// Example: 5 deaths give "BetweenFourSeven", and 0 gives "Zero".
	/// </summary>
	string CalBallDeathGrade( int balldeath ) {
		
		if( balldeath == 0 )
			return "Zero";
		if( balldeath >= 1 && balldeath <= 3 )
			return "BetweenOneThree";
		if( balldeath >= 4 && balldeath <= 7 )
			return "BetweenFourSeven";
		if( balldeath > 7 )
			return "AboveSeven";
		//impossible
		return "Error";	
	}
}
