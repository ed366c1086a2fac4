/*
 * Runs the in-game HUD. It shows lives and elapsed time, passes star and time-bar updates to the
 * NowStars and CountDownTimeBar components, and replays the hint animations. Start caches the
 * tween and star components, so it must run before StarMinus or the banner methods are called.
 * Show and Restart hide the hints. The Active methods switch a hint off and on again, which reruns
 * that hint's OnEnable reset.
 */
using UnityEngine;

public class InGameMenu : MenuPage
{
    private const string Zero = "0";
    public UILabel lifenumber;
    public UILabel UsedTimeSecond;
    public UILabel UsedTimeMinute;
    public UILabel UsedTimeAfterDot;
    private int MinutePart;
    private int SecondPart;
    private int AfterDotPart;
    private int IntPart;
    public Transform StarZone;
    public Transform CountDownTimeBar;
    public CheckPointHint checkPointHint;
    public AddBallHint addballhint;
    public CheckPointHint FinishNAHint;
    public GameObject AddFiveUsed;
    public GameObject Moved;
    private TweenPosition AddFivePos;
    private TweenPosition MovedPos;
    private TweenAlpha AddFiveAlpha;
    private TweenAlpha MovedAlpha;
    private NowStars NS;
    private void Start()
    {
        this.NS = this.StarZone.GetComponent<NowStars>();
        this.AddFivePos = this.AddFiveUsed.GetComponent<TweenPosition>();
        this.MovedPos = this.Moved.GetComponent<TweenPosition>();
        this.AddFiveAlpha = this.AddFiveUsed.GetComponent<TweenAlpha>();
        this.MovedAlpha = this.Moved.GetComponent<TweenAlpha>();
        this.AddFiveUsed.SetActiveRecursively(false);
        this.Moved.SetActiveRecursively(false);
    }

    public override void Show()
    {
        base.Show();
        this.checkPointHint.gameObject.SetActiveRecursively(false);
        this.addballhint.gameObject.SetActiveRecursively(false);
        this.FinishNAHint.gameObject.SetActiveRecursively(false);
        this.AddFiveUsed.SetActiveRecursively(false);
        this.Moved.SetActiveRecursively(false);
    }

    public void SetLifenumber(int lifenum)
    {
        this.lifenumber.text = lifenum.ToString();
    }

    /// <summary>
    /// Splits seconds into minute, second and hundredth labels, padding each to two digits with a
    /// leading zero below 10. For example, 65.5 gives 01, 05 and 50. Minutes of 100 or more show
    /// all their digits.
    /// </summary>
    public void SetTime(float time)
    {
        this.IntPart = (int) time;
        this.MinutePart = this.IntPart / 60;
        this.SecondPart = this.IntPart % 60;
        this.AfterDotPart = (int) ((time - this.IntPart) * 100);
        if ((this.MinutePart / 10) >= 1)
        {
            this.UsedTimeMinute.text = this.MinutePart.ToString();
        }
        else
        {
            this.UsedTimeMinute.text = Zero + this.MinutePart.ToString();
        }
        if ((this.SecondPart / 10) >= 1)
        {
            this.UsedTimeSecond.text = this.SecondPart.ToString();
        }
        else
        {
            this.UsedTimeSecond.text = Zero + this.SecondPart.ToString();
        }
        if ((this.AfterDotPart / 10) >= 1)
        {
            this.UsedTimeAfterDot.text = this.AfterDotPart.ToString();
        }
        else
        {
            this.UsedTimeAfterDot.text = Zero + this.AfterDotPart.ToString();
        }
    }

    public void StarMinus()
    {
        this.NS.StarMinus();
    }

    /// <summary>
    /// Looks up the bar component on every call and sets its period before calling BarValueReset.
    /// </summary>
    public void ResetTimeBar(int StarTime)
    {
        this.CountDownTimeBar.GetComponent<CountDownTimeBar>().PeriodTime = StarTime;
        this.CountDownTimeBar.GetComponent<CountDownTimeBar>().BarValueReset();
    }

    public void SetLifeNumberColor(Color c)
    {
        this.lifenumber.color = c;
    }

    public void Reset()
    {
        LevelGameManager.instance.Reset();
    }

    public void Pause()
    {
        LevelGameManager.instance.Pause();
    }

    /// <summary>
    /// Resets the stars and hides the three hints. Unlike Show, it leaves the AddFive and Moved
    /// banners as they are.
    /// </summary>
    public void Restart()
    {
        this.NS.Restart();
        this.checkPointHint.gameObject.active = false;
        this.addballhint.gameObject.SetActiveRecursively(false);
        this.FinishNAHint.gameObject.active = false;
    }

    /// <summary>
    /// If the hint is already active, switching it off first makes the next activation fire
    /// OnEnable again. CheckPointHint then snaps back to its start and slides in anew instead of
    /// carrying on.
    /// </summary>
    public void ActiveCheckPointHint()
    {
        if (this.checkPointHint.gameObject.active)
        {
            this.checkPointHint.gameObject.active = false;
        }
        this.checkPointHint.gameObject.active = true;
    }

    public void ActiveFinishNAHint()
    {
        if (this.FinishNAHint.gameObject.active)
        {
            this.FinishNAHint.gameObject.active = false;
        }
        this.FinishNAHint.gameObject.active = true;
    }

    /// <summary>
    /// The number is written before activation. Switching off and then on reruns AddBallHint's
    /// OnEnable reset, so a repeated hint restarts from its initial position and colour.
    /// </summary>
    public void ActiveAddBallHint(int addnum)
    {
        if (this.addballhint.gameObject.active)
        {
            this.addballhint.gameObject.SetActiveRecursively(false);
        }
        this.addballhint.SetAddNum(addnum);
        this.addballhint.gameObject.SetActiveRecursively(true);
    }

    /// <summary>
    /// Activates the banner only if it is hidden, then rewinds both tweens and plays them forward.
    /// Repeated calls therefore restart the slide and fade from the beginning.
    /// </summary>
    public void AddFiveUsedShow()
    {
        if (!this.AddFiveUsed.active)
        {
            this.AddFiveUsed.SetActiveRecursively(true);
        }
        this.AddFivePos.ResetToBeginning();
        this.AddFiveAlpha.ResetToBeginning();
        this.AddFivePos.PlayForward();
        this.AddFiveAlpha.PlayForward();
    }

    public void MovedShow()
    {
        if (!this.Moved.active)
        {
            this.Moved.SetActiveRecursively(true);
        }
        this.MovedPos.ResetToBeginning();
        this.MovedAlpha.ResetToBeginning();
        this.MovedPos.PlayForward();
        this.MovedAlpha.PlayForward();
    }
}
