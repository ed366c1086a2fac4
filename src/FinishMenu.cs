using UnityEngine;

public class FinishMenu : MenuPage
{
    private const string Zero = "0";
    private const string Colon = ":";
    public UILabel LevelNum;
    public UILabel CurrentTimeLabel;
    public UILabel BestTimeLabel;
    public UIButton NextLevelButton;
    public UIButton RestartButton;
    private string GottenSpriteName;
    private string InitialSpriteName;
    public StarSettle ss;
    public UILabel[] TimeLabels;
    private int[] TimeL = new int[5];
    public UISprite[] stars;
    private int[] tmp;

    private void Awake()
    {
        this.tmp = LevelGameManager.instance.GetTimeLadder();
        int index = 0;
        while (index < this.tmp.Length)
        {
            this.TimeL[index] = this.tmp[index];
            index = index + 1;
        }
        this.ReverseArray();
        this.NextLevelButton.isEnabled = true;
        this.RestartButton.isEnabled = true;
        this.GottenSpriteName = "guanQia_LiangXingXing_01";
        this.InitialSpriteName = "youXinei_JieSuan_XingXing_01";
    }

    private void Display()
    {
        int index = 0;
        while (index < this.stars.Length)
        {
            this.stars[index].spriteName = this.InitialSpriteName;
            index = index + 1;
        }
        this.SetBestTimeLabel(LevelGameManager.instance.HistoryBest);
        this.ss.SetTimeLadder(this.TimeL);
        this.LevelNum.text = LevelGameManager.instance.NowLevel.ToString();
        LevelGameManager.instance.GameState = BaseGameManager.GameState_Pause;
        this.TimeLadderLabel();
        this.ss.Initial();
        this.SetCurrentTimeLabel(LevelGameManager.instance.GetPlayedTime());
    }

    private void ReverseArray()
    {
        int pos = this.TimeL[0];
        this.TimeL[0] = this.TimeL[4];
        this.TimeL[4] = pos;
        pos = this.TimeL[1];
        this.TimeL[1] = this.TimeL[3];
        this.TimeL[3] = pos;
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

    private void TimeLadderLabel()
    {
        int i = 0;
        while (i < this.TimeLabels.Length)
        {
            this.TimeLabels[i].text = GenericFunction.IntToTimeString(this.TimeL[i]);
            i = i + 1;
        }
    }

    public override void Show()
    {
        base.Show();
        this.Display();
    }

    public void RestartClicked()
    {
        LevelGameManager.instance.Restart();
    }

    public void NextLevel()
    {
        LevelGameManager.instance.NextLevel();
    }

    public void ReturnToMainMenu()
    {
        if (LevelGameManager.instance != null)
        {
            Platform.flurryEvent_LevelClickMainMenuInFinish(LevelGameManager.instance.NowLevel);
        }
        LevelGameManager.instance.ReturnToMainMenu();
    }

    public void StarObtain(int index)
    {
        this.stars[index].spriteName = this.GottenSpriteName;
    }

    public void Restart()
    {
        this.ss.Restart();
    }
}
