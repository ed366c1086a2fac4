/*
 * Drives the level-complete screen. Awake copies the level's time ladder into a five-slot array
 * and reverses it. Show calls Display, which resets the star sprites, writes the best, current and
 * ladder times, pauses the game state and hands the ladder to the StarSettle component. StarObtain
 * lights a star by index. The buttons pass restart, next-level and main-menu actions to the level
 * manager.
 */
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
    /// <summary>
    /// Fixed at five slots. A ladder with more than five entries overruns the copy loop in Awake. A
    /// shorter one leaves zeros, which ReverseArray then moves to the front.
    /// </summary>
    private int[] TimeL = new int[5];
    public UISprite[] stars;
    private int[] timeLadder;

    private void Awake()
    {
        this.timeLadder = LevelGameManager.instance.GetTimeLadder();
        int index = 0;
        while (index < this.timeLadder.Length)
        {
            this.TimeL[index] = this.timeLadder[index];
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
        // The ladder is passed to StarSettle before its Initial call further down.
        this.ss.SetTimeLadder(this.TimeL);
        this.LevelNum.text = LevelGameManager.instance.NowLevel.ToString();
        // Sets the shared game state to paused while the results are on screen.
        LevelGameManager.instance.GameState = BaseGameManager.GameState_Pause;
        this.TimeLadderLabel();
        this.ss.Initial();
        this.SetCurrentTimeLabel(LevelGameManager.instance.GetPlayedTime());
    }

    /// <summary>
    /// Reverses the five entries in place by swapping slots 0 and 4 and slots 1 and 3; slot 2 stays
    /// put. For example, {10,20,30,40,50} becomes {50,40,30,20,10}.
    /// </summary>
    private void ReverseArray()
    {
        int swap = this.TimeL[0];
        this.TimeL[0] = this.TimeL[4];
        this.TimeL[4] = swap;
        swap = this.TimeL[1];
        this.TimeL[1] = this.TimeL[3];
        this.TimeL[3] = swap;
    }

    /// <summary>
    /// Formats seconds as m:ss:hh. Seconds and hundredths are padded to two digits, minutes are
    /// not, and hundredths are truncated rather than rounded. For example, 75.4 gives 1 minute, 15
    /// seconds and 40 hundredths, shown as 1:15:40.
    /// </summary>
    private void SetBestTimeLabel(float BestTime)
    {
        int wholeSeconds = (int) BestTime;
        int minutes = wholeSeconds / 60;
        int seconds = wholeSeconds % 60;
        int hundredths = (int) ((BestTime - wholeSeconds) * 100);
        string minutePart = minutes.ToString();
        string secondPart;
        string hundredthPart;
        if ((seconds / 10) >= 1)
        {
            secondPart = seconds.ToString();
        }
        else
        {
            secondPart = Zero + seconds.ToString();
        }
        if ((hundredths / 10) >= 1)
        {
            hundredthPart = hundredths.ToString();
        }
        else
        {
            hundredthPart = Zero + hundredths.ToString();
        }
        minutePart = minutePart + Colon;
        secondPart = secondPart + Colon;
        this.BestTimeLabel.text = (minutePart + secondPart) + hundredthPart;
    }

    /// <summary>
    /// Uses the same formatting for the time just played. For example, 9.05 s shows as 0:09:05,
    /// because seconds 9 and hundredths 5 each get a leading zero.
    /// </summary>
    private void SetCurrentTimeLabel(float CurrentTime)
    {
        int wholeSeconds = (int) CurrentTime;
        int minutes = wholeSeconds / 60;
        int seconds = wholeSeconds % 60;
        int hundredths = (int) ((CurrentTime - wholeSeconds) * 100);
        string minutePart = minutes.ToString();
        string secondPart;
        string hundredthPart;
        if ((seconds / 10) >= 1)
        {
            secondPart = seconds.ToString();
        }
        else
        {
            secondPart = Zero + seconds.ToString();
        }
        if ((hundredths / 10) >= 1)
        {
            hundredthPart = hundredths.ToString();
        }
        else
        {
            hundredthPart = Zero + hundredths.ToString();
        }
        minutePart = minutePart + Colon;
        secondPart = secondPart + Colon;
        this.CurrentTimeLabel.text = (minutePart + secondPart) + hundredthPart;
    }

    private void TimeLadderLabel()
    {
        int i = 0;
        while (i < this.TimeLabels.Length)
        {
            // TimeLabels must have no more entries than the five slots in TimeL.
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

    /// <summary>
    /// The index must fall within stars; the star at that index switches to the earned sprite.
    /// </summary>
    public void StarObtain(int index)
    {
        this.stars[index].spriteName = this.GottenSpriteName;
    }

    public void Restart()
    {
        this.ss.Restart();
    }
}
