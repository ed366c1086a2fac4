/*
 * Runs a round of this mode. It records the ball's start pose, tracks distance as the player's z
 * gain, and ends the round once the ball has moved and then stayed at about zero speed for over
 * two seconds; at that point it saves a new best and shows the result menu. A static instance, set
 * in Awake and cleared in OnDestroy, lets triggers and menus reach it. Restart puts the ball, the
 * camera, the front marker and NeedResetObjects back to their start state.
 */
using UnityEngine;

public class MarchForwardGameManager : BaseGameManager
{
    /// <summary>
    /// Set by triggers such as ForbidControl; the round can finish only after this is true, and
    /// while it is true a stopped ball cannot be paused.
    /// </summary>
    public bool BallMoved;
    public static MarchForwardGameManager instance;

    public Transform Frontest;
    Transform InitialFrontest;
    public GameObject NeedResetObjects;

    /// <summary>
    /// The ball must stay still for more than FinishBufferTime seconds before the round ends;
    /// FinishBufferContinuedTime is how long it has been still so far.
    /// </summary>
    float FinishBufferTime = 2, FinishBufferContinuedTime;

    BallMove PBM;
    Rigidbody BallRig;
    public Transform Player;
    float Initialz;
    Vector3 BallInitialPos;
    Vector3 BallInitialEular;
    public float MFHistoryBest;
    public bool Finished, NewHighScore;//是否游戏结束
    /// <summary>
    /// Static and shared by both menus and by GetReward. Every comparison with it is strict, so a
    /// distance equal to it neither wins nor earns the reward.
    /// </summary>
    public static int TargetDistance = 300;
    float distance;
    // Use this for initialization

    void Awake()
    {
        instance = this;
    }
    /// <summary>
    /// Captures the start position, rotation and z that Restart and the distance use, and caches
    /// the ball components that Update polls every frame.
    /// </summary>
    public override void Start()
    {
        base.Start();
        FinishBufferContinuedTime = 0;
        BallInitialPos = Player.position;
        BallInitialEular = Player.eulerAngles;
        Initialz = Player.position.z;
        PBM = Player.GetComponent<BallMove>();
        BallRig = Player.GetComponent<Rigidbody>();
        MFHistoryBest = PlayerData.MF_GetBest();
        InitialFrontest = Frontest;
    }
    public override void Pause()
    {
        // Pausing would set time scale to 0, which makes deltaTime zero and freezes the finish
        // countdown, so a moved, stopped ball is never paused.
        if (BallMoved && FloatEqual(PBM.GetSpeed(), 0))
        {
            return;
        }
        MarchForwardMenu.instance.Pause();
        AudioController.instance.stop(AudioType.Rolling);
        Time.timeScale = 0;
    }
    public override void Resume()
    {
        Time.timeScale = 1;
        MarchForwardMenu.instance.Resume();
    }
    void OnDestroy()
    {
        instance = null;
    }
    void Update()
    {
        if (!Finished)
        {
            // Measured as z gain from the start, so the value goes negative if the ball rolls back
            // past its start.
            distance = Player.position.z - Initialz;
            MarchForwardMenu.instance.SetDistanceText(distance);
        }
        // Any speed outside 0.0001 of zero resets the still-time count, so only an unbroken stop
        // ends the round.
        if (FloatEqual(PBM.GetSpeed(), 0))
        {
            FinishBufferContinuedTime += Time.deltaTime;
        }
        else if (!FloatEqual(PBM.GetSpeed(), 0))
        {
            FinishBufferContinuedTime = 0;
        }
        if (BallMoved && !Finished && FinishBufferContinuedTime > FinishBufferTime)
        {
            // Finished is set before GameOver so that the call happens only once per round.
            Finished = true;
            GameOver();
        }
        if(Input.GetKeyDown(KeyCode.Escape))
        {
           
            // Escape first closes a showing full-screen small platform view and does nothing else
            // that frame; only after that can it pause the round.
            if(Platform.isFullScreenSmallShowing())
            {
                Platform.hideFullScreenSmall();
                return;
            }
            if (Time.timeScale == 1&&!Finished)//游戏中，且非结束
            {
                Pause();
            }
        }
    }
    /// <summary>
    /// Checks the reward before saving the best. MFHistoryBest keeps its old value until Restart,
    /// so the result page still shows the previous best.
    /// </summary>
    void GameOver()
    {
        GetReward();
        if (distance > MFHistoryBest)
        {
            NewHighScore = true;
            PlayerData.MF_SetBest(distance);
        }
        MarchForwardMenu.instance.GameOver(distance);

    }
    bool FloatEqual(float a, float b)
    {
        const float limit = 0.0001f;
        return Mathf.Abs(a - b) < limit;
    }
    /// <summary>
    /// Resets flags, time scale and timers, then the camera, the player's pose and motion, and the
    /// front marker. It then calls Restart on every object in the NeedResetObjects hierarchy that
    /// has one, reloads the best, and resets the menu.
    /// </summary>
    public override void Restart()
    {
        BallMoved = false;
        GameState = GameState_Running;
        Time.timeScale = 1;
        Finished = false;
        NewHighScore = false;
        distance = 0;
        FinishBufferContinuedTime = 0;
        Camera.mainCamera.GetComponent<CamFollow>().Restart();
        Player.position = BallInitialPos;
        Player.eulerAngles = BallInitialEular;
        Player.rigidbody.velocity = Vector3.zero;
        Player.rigidbody.angularVelocity = Vector3.zero;
        // MoveTrigger advances Frontest during play, so it goes back to the Transform captured in
        // Start.
        Frontest = InitialFrontest;
        NeedResetObjects.BroadcastMessage("Restart", SendMessageOptions.DontRequireReceiver);
        MFHistoryBest = PlayerData.MF_GetBest();
        MarchForwardMenu.instance.Restart();
    }
    public void SetFrontest(Transform t)
    {
        Frontest = t;
    }
    public Transform GetFrontest()
    {
        return Frontest;
    }
    public void ShowTutorial()
    {
        MarchForwardMenu.instance.ShowTutorial();
    }
    public void HideTutorial()
    {
        MarchForwardMenu.instance.HideTutorial();
    }
    /// <summary>
    /// If the tutorial is not yet passed, it hands control to TutorialManager and leaves the time
    /// scale unchanged; otherwise it starts time and the in-game music.
    /// </summary>
    public void FakeLoadingComplete()
    {
		if(!PlayerData.HasPassedTutorial((int)TutorialType.MarchForwardTutorial))
		{
			TutorialManager.instance.onHintMarchForward();return;
		}
        Time.timeScale = 1f;
        AudioController.instance.play(AudioType.InGameBgm);
    }
    /// <summary>
    /// Offers the reward only when the distance beats the target, the platform is online, and the
    /// platform's date check puts server time after the last stored time for this mode.
    /// </summary>
    public void GetReward()
    {
        if (distance > TargetDistance && Platform.IfOnline() && Platform.DateOneLaterThanDateTwo(Platform.GetServerTime(), PlayerData.LastMFTime))
        {
            MarchForwardMenu.instance.PopReward();
        }
    }
    public float GetDistance()
    {
        return distance;
    }
    /// <summary>
    /// When focus is lost during a running, unfinished round, it saves all player data and then
    /// pauses.
    /// </summary>
    void OnApplicationFocus(bool focus)
    {
        if (!focus && Time.timeScale == 1 && !Finished)
        {
            PlayerData.EmergencySaveAll();
            Pause();
        }
    }
}
