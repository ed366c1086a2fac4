/*
 * Sits between ShootGameManager and its menus: the manager calls it to update the HUD and switch
 * between the in-game, pause, finish and tutorial pages, and its button handlers forward clicks
 * back to the manager. The static instance is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;
public class ShootMenuController : MonoBehaviour 
{
    
	public static ShootMenuController instance;
	public ShootInGameMenu sigm;
	public ShootFinishMenu sfm;
	public ShootTheBallPauseMenu spm;
	public TutorialInGame STBTutorial;
	
	
	
	
	private void Awake()
	{
		instance = this;
	}


	private void OnDestroy()
	{
		instance = null;
	}
	

	
	
	
	

	
	
	
	

	public void SetScore(int score)
	{
		sigm.SetScore(score);
		
	}

	public void SetBallNum(int ball)
	{
		sigm.SetLife(ball);
		
	}

	public void UpdateTime(int time)
	{
		sigm.UpdateTime(time);

	}

	public void Finished()
	{
		sigm.Hide();
        sfm.Show();
		
	}

	public void Pause()
	{
		spm.Show();
		
	}


	public void Resume()
	{
		
		spm.Hide();
	}

	public void Restart()
	{
        spm.Hide();
	    sfm.Hide();

		sigm.Show();
		sigm.SetLife(ShootGameManager.instance.BallLeft);
		sigm.SetScore(0);		
		// Drops a reward popup still pending from the last round, so it cannot appear in the new
		// one.
		if (IsInvoking("DelayedPop"))
		{
		    CancelInvoke("DelayedPop");
		}
	    
	}

	public void ShowTutorial()
    {
        STBTutorial.Show();

    }

    public void HideTutorial()
    {   
        STBTutorial.Hide();
    }

 
	
	
	

	
	

	public void PauseClicked()
	{
		ShootGameManager.instance.Pause();
		
	}

	public void ResumeClicked()
	{

		ShootGameManager.instance.Resume();
	}

	public void RestartClicked()
	{
		ShootGameManager.instance.Restart();
		
	}

	public void ReturnClicked()
	{
		ShootGameManager.instance.ReturnToMainMenu();
	}
	
	public void ResetClicked()
	{
		ShootGameManager.instance.Player.Respawn();
	}

	public void ButtonClicked()
	{
	    AudioController.instance.play(AudioType.Click);
	}


    public void PopReward()
    {
        // Delayed half a second, so the popup lands after the finish page has opened.
        Invoke("DelayedPop", 0.5f);
    }

    private void DelayedPop()
    {
        InGamePopUps.instance.Pop(InGamePopType.MiniReward);
    }


}
