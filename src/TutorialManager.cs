/*
 * Runs tutorials one at a time for the menus and mini-games. An onHint method picks a tutorial
 * type, which starts only if PlayerData has not marked it passed; entering it records it as
 * current and asks the matching menu or game manager to show it. onButtonClick ends the current
 * tutorial, resuming play where needed and marking it passed: at once for the highlights and the
 * level tutorial, and only after three showings for the three mini-game tutorials.
 */
using UnityEngine;

public class TutorialManager : MonoBehaviour
{
    /// <summary>
    /// Each Awake sets this, so the most recently woken manager wins; OnDestroy clears it.
    /// </summary>
    public static TutorialManager instance;

    /// <summary>
    /// True between onTutorialEnter and onTutorialExit; endTutorial ignores clicks while it is
    /// false.
    /// </summary>
    [HideInInspector]
    public bool isInTutorial = false;
    #region tutorial IDs
    public const int TutorialCount = 6;
    [HideInInspector]
    public TutorialType currentTutorial = TutorialType.Null;
    #endregion

    void Awake()
    {
        instance = this;
        currentTutorial = TutorialType.Null;
    }

    void OnDestroy()
    {
        instance = null;
    }

    public void onHintFirstLevel()
    {
        startTutorial(TutorialType.FirstLevelHighLight);
    }

    public void onHintMiniGame()
    {
        // The mini-game highlight waits until level mode has been played.
        if (PlayerData.LevelModePlayed)
        {
            startTutorial(TutorialType.MiniGameHighLight);
        }
    }

    public void onHintNormal()
    {
        startTutorial(TutorialType.NormalTutorial);
    }

    public void onHintMarchForward()
    {
        startTutorial(TutorialType.MarchForwardTutorial);
    }
    public void onHintRollingSky()
    {
        startTutorial(TutorialType.RollingSkyTutorial);
    }
    public void onHintShootTheBall()
    {
        startTutorial(TutorialType.ShootTheBallTutorial);
    }

    public void onButtonClick()
    {
        endTutorial();
    }

    void startTutorial(TutorialType type)
    {
        // The enum value doubles as the index into PlayerData's passed flags.
        if (!PlayerData.HasPassedTutorial((int)type))
        {
            onTutorialEnter(type);
        }
    }

    void endTutorial()
    {
        if (!isInTutorial)
        {
            return;
        }
        // currentTutorial is not reset on exit, so isInTutorial is the only guard against ending a
        // tutorial twice.
        onTutorialExit(currentTutorial);
    }

    void onTutorialEnter(TutorialType type)
    {
        isInTutorial = true;
        currentTutorial = type;

        // FirstLevelHighLight has no case here, so entering it only sets the state; its exit hides
        // MissionMenu's FirstInHighLight.
        switch (type)
        {
            case TutorialType.MiniGameHighLight:
                MainMenuPageSwitch.instance.rsp.ShowMiniHighLight();
                break;
            case TutorialType.NormalTutorial:
                LevelGameManager.instance.ShowTutorial();
                break;
            case TutorialType.MarchForwardTutorial:
                MarchForwardGameManager.instance.ShowTutorial();

                Platform.flurryEvent_OnTutorialShow("MF");
                break;
            case TutorialType.RollingSkyTutorial:
                RollingSkyGameManager.instance.ShowTutorial();

                Platform.flurryEvent_OnTutorialShow("RS");
                break;
            case TutorialType.ShootTheBallTutorial:
                ShootGameManager.instance.ShowTutorial();

                Platform.flurryEvent_OnTutorialShow("STB");
                break;
            default:
                break;
        }
    }

    void onTutorialExit(TutorialType type)
    {
        isInTutorial = false;
        switch (type)
        {
            // The two highlights and the level tutorial are marked passed on their first exit.
            case TutorialType.FirstLevelHighLight:
                MissionMenu.MM.FirstInHighLight.gameObject.active = false;
                PlayerData.SetTutorialPassedState((int)type, true);
                break;
            case TutorialType.MiniGameHighLight:
                MainMenuPageSwitch.instance.rsp.HideMiniHighLight();
                PlayerData.SetTutorialPassedState((int)type, true);
                break;
            case TutorialType.NormalTutorial:
                Platform.flurryEvent_OnTutorialExit("Level");

                // Restores normal time scale and the in-game music, then sets the level running
                // again.
                Time.timeScale = 1;
                LevelGameManager.instance.GameState = LevelGameManager.GameState_Running;
                AudioController.instance.play(AudioType.InGameBgm);
                PlayerData.SetTutorialPassedState((int)type, true);
                break;
            case TutorialType.MarchForwardTutorial:
                Platform.flurryEvent_OnTutorialExit("MF");

                Time.timeScale = 1;
                AudioController.instance.play(AudioType.InGameBgm);
                PlayerData.AddMFTutorialTime();
                // Counts showings, and the tutorial is offered again until three exits have been
                // counted.
                if (PlayerData.MFShowedTime >= 3)
                {
                    PlayerData.SetTutorialPassedState((int)type, true);
                }
                break;
            case TutorialType.RollingSkyTutorial:
                Platform.flurryEvent_OnTutorialExit("RS");

                Time.timeScale = 1;
                AudioController.instance.play(AudioType.InGameBgm);
                PlayerData.AddRSTutorialTime();
                // Besides the time scale, the rolling-sky game needs its running state and its
                // Pausing flag reset.
                RollingSkyGameManager.instance.GameState = RollingSkyGameManager.GameState_Running;
                RollingSkyGameManager.instance.Pausing = false;
                if (PlayerData.RSShowedTime >= 3)
                {
                    PlayerData.SetTutorialPassedState((int)type, true);
                }
                break;
            case TutorialType.ShootTheBallTutorial:
                Platform.flurryEvent_OnTutorialExit("STB");

                Time.timeScale = 1;
                AudioController.instance.play(AudioType.InGameBgm);
                PlayerData.AddSTBTutorialTime();
                // The shoot game resumes through the shared BaseGameManager running state.
                ShootGameManager.instance.GameState = BaseGameManager.GameState_Running;
                if (PlayerData.STBShowedTime >= 3)
                {
                    PlayerData.SetTutorialPassedState((int)type, true);
                }
                break;
            default:
                break;
        }
    }
}
