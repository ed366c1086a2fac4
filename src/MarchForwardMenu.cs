/*
 * UI hub for this mode. A static instance set in Awake lets the game manager switch between the
 * in-game, finish, pause and tutorial panels. The Clicked methods send button presses back to
 * MarchForwardGameManager. PopReward shows the reward popup after a half-second delay.
 */
using UnityEngine;

public class MarchForwardMenu : MonoBehaviour {
    public static MarchForwardMenu instance;
	public MarchForwardInGameMenu mfigm;
    public MarchForwardFinishMenu mffm;
    public MarchForwardPauseMenu mfpm;
	public TutorialInGame tig;
    void Awake()
    {
        instance = this;
    }
    void OnDestroy()
    {
        instance = null;
    }
	public void SetDistanceText(float distance)
    {
		// The cast truncates toward zero, so 12.9 shows as 12.
		mfigm.SetDistance((int)distance);
	}
	
	public void GameOver(float FinalDistance)
    {
		mfigm.Hide();
		mffm.Show(FinalDistance);
	}
	
	public void Restart()
    {
		mffm.Hide();
		mfpm.Hide();
		mfigm.Show();
        // Cancels a reward popup still pending from the last round so it cannot appear over the
        // new one.
        if (IsInvoking("DelayedPop"))
        {
            CancelInvoke("DelayedPop");
        }
	}
	public void ShowTutorial()
    {
		tig.Show();
	}
	
	public void HideTutorial()
    {
		tig.Hide();
	}
	public void Pause()
    {
		mfpm.Show();
	}
	public void Resume()
    {
		mfpm.Hide();
	}
	
	public void PauseClicked()
    {
        MarchForwardGameManager.instance.Pause();
	}
	public void ResumeClicked()
    {
       MarchForwardGameManager.instance.Resume();
	}
	
	public void RestartClicked()
    {
       MarchForwardGameManager.instance.Restart();
	}
	
	public void ReturnClicked()
    {
        MarchForwardGameManager.instance.ReturnToMainMenu();
	}
    public void ButtonClicked()
    {
        AudioController.instance.play(AudioType.Click);
    }
    public void PopReward()
    {
        // Invoke runs on scaled time, so the popup waits while the time scale is 0.
        Invoke("DelayedPop", 0.5f);
    }
    void DelayedPop()
    {
        InGamePopUps.instance.Pop(InGamePopType.MiniReward);
    }
}
