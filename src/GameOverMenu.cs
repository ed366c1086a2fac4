/*
 * Runs the game-over screen. On Show it fills in the time just played, the best time and the level
 * number from the level manager. Its buttons return to the main menu, restart, or spend a
 * free-play card to restart. With no card left, the card button opens the no-card popup instead.
 */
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

    /// <summary>
    /// Checks the card count first. With a card, it hides this page, spends the card and restarts,
    /// in that order. Otherwise it opens the NoCard popup, which also sets the time scale to 0 and
    /// pauses the game.
    /// </summary>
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

    /// <summary>
    /// Uses the same m:ss:hh formatting as the finish screen. For example, 125.3 s gives 2:05:30:
    /// minutes unpadded, seconds and hundredths padded to two digits.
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
    /// Formats the time just played. Hundredths are truncated, so 3.999 s shows as 0:03:99.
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
}
