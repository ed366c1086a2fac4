using UnityEngine;

public class GameOverMenu : MenuPage
{
    private const string Zero = "0";
    private const string Colon = ":";
    public UILabel CurrentTimeLabel;
    public UILabel BestTimeLabel;
    public UILabel NowLevel;

    public override void Show()
    {
        base.Show();
        this.SetCurrentTimeLabel(LevelGameManager.instance.GetPlayedTime());
        this.SetBestTimeLabel(LevelGameManager.instance.HistoryBest);
        this.NowLevel.text = LevelGameManager.instance.NowLevel.ToString();
    }

    public void ReturnToMainMenu()
    {
        LevelGameManager.instance.ReturnToMainMenu();
    }

    public void RestartClicked()
    {
        this.Hide();
        LevelGameManager.instance.Restart();
    }

    public void UseFreeCardClicked()
    {
        if (LevelGameManager.instance.FreePlayCard > 0)
        {
            this.Hide();
            LevelGameManager.instance.UseFreeCard();
            LevelGameManager.instance.Restart();
        }
        else
        {
            InGamePopUps.instance.Pop(InGamePopType.NoCard);
        }
    }

    private void SetBestTimeLabel(float BestTime)
    {
        int tempInt = (int) BestTime;
        int minutes = tempInt / 60;
        int seconds = tempInt % 60;
        int tempAf = (int) ((BestTime - tempInt) * 100);
        string minutePart = minutes.ToString();
        string mpart;
        string afPart;
        if ((seconds / 10) >= 1)
        {
            mpart = seconds.ToString();
        }
        else
        {
            mpart = "0" + seconds.ToString();
        }
        if ((tempAf / 10) >= 1)
        {
            afPart = tempAf.ToString();
        }
        else
        {
            afPart = "0" + tempAf.ToString();
        }
        minutePart = minutePart + ":";
        mpart = mpart + ":";
        this.BestTimeLabel.text = (minutePart + mpart) + afPart;
    }

    private void SetCurrentTimeLabel(float CurrentTime)
    {
        int tempInt = (int) CurrentTime;
        int minutes = tempInt / 60;
        int seconds = tempInt % 60;
        int tempAf = (int) ((CurrentTime - tempInt) * 100);
        string minutePart = minutes.ToString();
        string mpart;
        string afPart;
        if ((seconds / 10) >= 1)
        {
            mpart = seconds.ToString();
        }
        else
        {
            mpart = "0" + seconds.ToString();
        }
        if ((tempAf / 10) >= 1)
        {
            afPart = tempAf.ToString();
        }
        else
        {
            afPart = "0" + tempAf.ToString();
        }
        minutePart = minutePart + ":";
        mpart = mpart + ":";
        this.CurrentTimeLabel.text = (minutePart + mpart) + afPart;
    }
}
