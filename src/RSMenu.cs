/*
 * UI hub for this mode, reached through a static instance set in Awake and cleared in OnDestroy.
 * The game manager calls it to switch the finish, in-game, pause and tutorial panels. The Clicked
 * handlers forward button presses to RollingSkyGameManager.
 */
using UnityEngine;

public class RSMenu : MonoBehaviour
{
    public RSFinishMenu rsfm;
    public RSInGameMenu rsigm;
    public RollingSkyPauseMenu rspm;
    public TutorialInGame RSTutorial;

    public static RSMenu instance;

    void Awake()
    {
        instance = this;
    }

    void OnDestroy()
    {
        instance = null;
    }

    /// <summary>
    /// Finished shows the win text and Failed shows the fail text; both hide the HUD.
    /// </summary>
    public void Finished()
    {
        rsfm.Show(true);
        rsigm.Hide();
    }
    public void Failed()
    {
        rsfm.Show(false);
        rsigm.Hide();
    }
    public void Restart()
    {
        rsfm.Hide();
        rspm.Hide();
        rsigm.Show();
        // Cancels a reward popup still pending from the previous round.
        if (IsInvoking("DelayedPop"))
        {
            CancelInvoke("DelayedPop");
        }
    }
    public void Resume()
    {
        rspm.Hide();
    }
    public void Pause()
    {
        rspm.Show();
    }
    public void ShowTutorial()
    {
        RSTutorial.Show();
    }
    public void HideTutorial()
    {
        RSTutorial.Hide();
    }

    public void PauseClicked()
    {
        RollingSkyGameManager.instance.Pause();
    }
    public void ResumeClicked()
    {
        RollingSkyGameManager.instance.Resume();
    }
    public void ReturnClicked()
    {
        RollingSkyGameManager.instance.ReturnToMainMenu();
    }
    public void RestartClicked()
    {
        RollingSkyGameManager.instance.Restart();
    }
    public void ButtonClicked()
    {
        AudioController.instance.play(AudioType.Click);
    }
    public void PopReward()
    {
        // A 1.2-second delay on scaled time; Restart cancels it if it is still pending.
        Invoke("DelayedPop", 1.2f);
    }
    void DelayedPop()
    {
        InGamePopUps.instance.Pop(InGamePopType.MiniReward);
    }
}
