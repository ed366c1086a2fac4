/*
 * Runs a shoot-the-ball round: Score grows through Goal, PlayerDied spends balls, and a one-second
 * InvokeRepeating countdown ticks SetTime. The round ends in Finished when balls run out or the
 * clock passes zero. Every change is mirrored to the HUD through ShootMenuController.instance,
 * which must exist when these methods run.
 */
using UnityEngine;

public class ShootGameManager : BaseGameManager 
{
    public static ShootGameManager instance;

	public static int TargetPoint = 10;
	public int Score;
	public int BallLeft;
	public int BestScore;

	private int InitialBallNum;


	
	public override void Start()
	{
		base.Start();
		BestScore = PlayerData.STB_GetBest();
        // BallLeft as set in the Inspector becomes the count that Restart goes back to.
        InitialBallNum = BallLeft;
        Score = 0;
		RemainedTime = MaxTime;
		InvokeRepeating("SetTime",0,1);
		
	    
	    

	}
	
	private void Update()
	{
	    if (Input.GetKeyDown(KeyCode.Escape))
	    {
	     
	        // Back first closes the small full-screen view if it is open, and only otherwise
	        // pauses.
	        if (Platform.isFullScreenSmallShowing())
	        {
                Platform.hideFullScreenSmall();
                return;
	        }
	              
	        if (GameState == GameState_Running)
		    {
			    Pause();
		    }
	    }

		
	}
	
	public float MaxTime = 61;
    private float RemainedTime;

    public GameObject NeedResetObjects;
    private void Awake()
    {
        instance = this;
    }

    private void OnDestroy()
    {
        instance = null;
    }
	public void Goal(int goalnum)
	{
		if (GameState == GameState_Pause)
		{
		    
		    return;
		}
		
			Score +=goalnum;
		ShootMenuController.instance.SetScore(Score);

	}
	
	
	public override void PlayerDied()
	{
	    
		if (GameState == GameState_Pause) 
		{
		    
		    return;
		}
		
			BallMinus();
		ShootMenuController.instance.SetScore(Score);

	}

	public void BallMinus()
	{
		BallLeft --;
		
	    

		if (BallLeft <= 0)
		{
			Finished();
		}
	    
		ShootMenuController.instance.SetBallNum(BallLeft);

	}

	
     private void Finished()
	{
		// Pause state makes later goals and lost balls ignored; the countdown stops until Restart.
		GameState = GameState_Pause;
		CancelInvoke("SetTime");
		GetReward();

		if (Score > BestScore) 
		{
			PlayerData.STB_SetBest(Score);
			BestScore = Score;
		}
        ShootMenuController.instance.Finished();
		
	}

	private void SetTime()
	{
		// Shows the value, then decrements: with MaxTime 61 the label reads 61 down to 0, and the
		// tick showing 0 drops it to -1, ending the round about 61 seconds in.
		ShootMenuController.instance.UpdateTime((int)(RemainedTime--));
		
		if ((int)RemainedTime == -1)
		{
			Finished();
		}
		

	}



	public override void Pause()
	{
		// Refused during the last second, just before the clock ends the round.
		if(RemainedTime < 1)
		{
		    return;
		}
        ShootMenuController.instance.Pause();
		AudioController.instance.stop(AudioType.Rolling);
        base.Pause();


	}

	public override void Resume()
	{

		base.Resume();
        ShootMenuController.instance.Resume();
	}

	public override void Restart()
	{
	    
		NeedResetObjects.SetActiveRecursively(true);
		// Every component under NeedResetObjects with a Restart method gets the call; receivers
		// are optional.
		NeedResetObjects.BroadcastMessage("Restart",SendMessageOptions.DontRequireReceiver);
		// Cancelled first so that only one countdown runs.
		if (IsInvoking("SetTime"))
		{
			CancelInvoke("SetTime");
		}
	    
		Score = 0;
		RemainedTime = MaxTime;
		InvokeRepeating("SetTime", 0, 1);
		
		Time.timeScale = 1;
		BallLeft = InitialBallNum + 1;
		
		GameState = BaseGameManager.GameState_Running;
        
        //play
        Player.Respawn();
		
        ShootMenuController.instance.Restart();
		
	    
		

	}

    
    public void FakeLoadingComplete()
    {
        // Until the tutorial is passed, only the hint shows, and time scale and music are left as
        // they are.
        if (!PlayerData.HasPassedTutorial((int)TutorialType.ShootTheBallTutorial))
        {
            TutorialManager.instance.onHintShootTheBall();
            return;
        }
        Time.timeScale = 1;
        AudioController.instance.play(AudioType.InGameBgm);
    }


    public BallMove Player;

    public void ShowTutorial()
    {
        GameState = BaseGameManager.GameState_Pause;
        ShootMenuController.instance.ShowTutorial();

    }

    public void HideTutorial()
    {
        ShootMenuController.instance.HideTutorial();
        GameState = BaseGameManager.GameState_Running;
        
    }

    public void GetReward()
    {
        if (Score >= TargetPoint)
        {
            // A reward pops only when the target is met, the device is online and the server time
            // counts as later than the stored last reward time.
            if (Platform.IfOnline() &&Platform.DateOneLaterThanDateTwo(Platform.GetServerTime(), PlayerData.LastSTBTime))
            {
                ShootMenuController.instance.PopReward();
            }
        }
    }

    
    void OnApplicationFocus(bool focus)
    {
        if (!focus)
        {
            // Skipped while the fake loading bar exists; otherwise data is saved and the game
            // paused.
            if (GameState != GameState_Pause && FakeProgressBar.instance == null)
            {
                PlayerData.EmergencySaveAll();
                Pause();
            }
        }
    }
}
