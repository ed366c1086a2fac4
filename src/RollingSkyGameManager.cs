/*
 * Runs a round of the rolling-ball mode through a static instance. It starts with Pausing set
 * until FakeLoadingComplete, Resume or Restart clears it. On death or finish it sets GameState to
 * pause and shows the fail or win menu one second later. Restart cancels those delayed calls,
 * revives the ball and resets one object group. Pausing is separate from GameState; RSCamFollow
 * reads it to hold its death drift.
 */
using UnityEngine;

public class RollingSkyGameManager : BaseGameManager
{
    public static RollingSkyGameManager instance;
    public RSCamFollow cam;
    public RollingSkyBall RSB;
    public GameObject NeedResetObject1;
    public GameObject NeedResetObject2;
    public bool Pausing;
    /// <summary>
    /// Set only by Finished; once true, Pause does nothing until Restart.
    /// </summary>
    bool ifFinished;
    void Awake()
    {
        instance = this;
    }
    void OnDestroy()
    {
        instance = null;
    }
    public override void Start()
    {
        base.Start();
        Pausing = true;
        ifFinished = false;

    }


    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            
            // Escape first closes a showing full-screen small platform view; only after that can
            // it pause a running round.
            if (Platform.isFullScreenSmallShowing() )
            {
                Platform.hideFullScreenSmall();
                return;
            }
            if (GameState == GameState_Running)//游戏中时
            {
                Pause();
            }
        }
    }
    
    public override void PlayerDied()
    {
        GameState = GameState_Pause;
        // The fail menu appears after one second of scaled time; Restart cancels it if it is still
        // pending.
        Invoke("FailDelayedCall", 1);
    }
    public void Finished()
    {
        GameState = GameState_Pause;
        ifFinished = true;
        // The reward check happens at once, while the win menu waits one second.
        GetReward();
        Invoke("FinishDelayedCall", 1);
    }
    void FinishDelayedCall()
    {
        RSMenu.instance.Finished();
    }
    void FailDelayedCall()
    {
        RSMenu.instance.Failed();
    }
    public override void Restart()
    {
        if (IsInvoking("FailDelayedCall"))
        {
            CancelInvoke("FailDelayedCall");
        }
        if (IsInvoking("FinishDelayedCall"))
        {
            CancelInvoke("FinishDelayedCall");
        }
        GameState = GameState_Running;
        Time.timeScale = 1;
        Pausing = false;
        ifFinished = false;
        // The ball was deactivated by Die, so it is reactivated before its own Restart runs.
        RSB.gameObject.SetActiveRecursively(true);
        RSB.Restart();
        RSMenu.instance.Restart();
        // Only one group is reset per restart: NeedResetObject2 is used only when NeedResetObject1
        // is unassigned.
        if(NeedResetObject1!=null)
        {
            NeedResetObject1.SetActiveRecursively(true);
            NeedResetObject1.BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver);
        }
        else if(NeedResetObject2!=null)
        {
            NeedResetObject2.SetActiveRecursively(true);
            NeedResetObject2.BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver);
        }

    }
    public override void Resume()
    {
        base.Resume();
        Pausing = false;
        RSMenu.instance.Resume();
    }
    public override void Pause()
    {
        // Once the round is finished, Pause does not show the pause menu or set Pausing.
        if (!ifFinished)
        {
            RSMenu.instance.Pause();
            Pausing = true;
            base.Pause();
        }
    }
    public void FakeLoadingComplete()
    {
		// If the tutorial is not yet passed, it hands control to TutorialManager and leaves
		// Pausing and the time scale unchanged.
		if(!PlayerData.HasPassedTutorial((int)TutorialType.RollingSkyTutorial))
		{
			TutorialManager.instance.onHintRollingSky();return;
		}
        Pausing = false;
        Time.timeScale = 1;
        AudioController.instance.play(AudioType.InGameBgm);
    }
    public void ShowTutorial()
    {
        // With GameState at pause, Escape will not open the pause menu while the tutorial is
        // shown.
        GameState = GameState_Pause;
        RSMenu.instance.ShowTutorial();
    }
    public void HideTutorial()
    {
        RSMenu.instance.HideTutorial();
        GameState = GameState_Running;
    }
    public void GetReward()
    {
        // No score check: any finish while online, with server time after the last stored time for
        // this mode, offers the reward.
        if (Platform.IfOnline() && Platform.DateOneLaterThanDateTwo(Platform.GetServerTime(), PlayerData.LastRSTime))
        {
            RSMenu.instance.PopReward();
        }

    }
    void OnApplicationFocus(bool focus)
    {
        // On focus loss, it skips saving and pausing when the state is already pause or while a
        // FakeProgressBar instance exists.
        if ((!focus && GameState != BaseGameManager.GameState_Pause && FakeProgressBar.instance == null))
        {
            PlayerData.EmergencySaveAll();
            Pause();
        }
    }
}
