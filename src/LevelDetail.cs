/*
 * Fills the detail popup for the level last pressed on the map. DetailInitial hides all level data
 * first. For a level within GlobalData.LevelNumbers it shows the card and add-five counts, five
 * time thresholds in reversed order, the earned stars and a progress bar based on the best time. A
 * higher level shows the coming-soon label and disables both play buttons. LoadLevel and FreePlay
 * set GlobalData fields and load the "loading" scene after 0.3 seconds. FreePlay spends one card
 * first, or opens the no-card popup when the player has none.
 */
using UnityEngine;

public class LevelDetail : MenuPage
{
    private float LevelBest;
    public UILabel[] Label_TimeLadder;
    public UISprite[] Stars;
    private int level;
    public UILabel MissionNum;
    private bool LevelAvalible;
    /// <summary>
    /// Replaced by GameInfo's array; ReverseArray expects exactly five entries.
    /// </summary>
    private int[] TimeLadder = new int[5];
    
    private bool CanFreePlay;
    public UIButton PlayButton;
    public UIButton FreeCardPlayButton;
    public UILabel CommingSoon;
    public UILabel CardNum;
    public UILabel AddFiveNum;

    public UIProgressBar mBar;

    private string StarNonAcquireSpriteName = "guanQia_HeiXingXing_01";
    private string StarAcquireSpriteName = "guanQia_LiangXingXing_01";
    private string ButtonPressedSpriteName = "guanQia_QueRen_AnNiu_02";
    private string ButtonOriginalSpriteName = "guanQia_QueRen_AnNiu_01";
    public void DetailInitial(int levelnum)
    {
        DeactiveLevelData();
        PlayButton.isEnabled = true;
        FreeCardPlayButton.isEnabled = true;
        CommingSoon.gameObject.active = false;


        level = levelnum;
        MissionNum.text = level.ToString();
        AvalibleCheck();
        if (LevelAvalible)
        {
            CardNum.text = PlayerData.PlayerCard.ToString();
            AddFiveNum.text = PlayerData.PlayerAddFive.ToString();
            ActiveLevelData();

            

            LevelBest = PlayerData.Level_GetBest(levelnum);
            
            TimeLadder = GameInfo.GetLevelTimeLadder(levelnum);

            // Reversed in place before display, so {10,20,30,40,50} becomes {50,40,30,20,10}.
            ReverseArray();

            for (int i = 0; i < Label_TimeLadder.Length; i++)
            {
                Label_TimeLadder[i].text = GenericFunction.IntToTimeString(TimeLadder[i]);
            }
            int starCount = PlayerData.Level_GetStars(levelnum);
            for (int i = 0; i < starCount; i++)
            {
                Stars[i].spriteName = StarAcquireSpriteName;
            }

            mBar.value = PercentageCalculate(LevelBest);
            // An unplayed level has a best of 0, so the bar is forced empty.
            if(FloatEqual(LevelBest,0))
            {
                mBar.value = 0;
            }
        }
        else
        {
            CommingSoon.gameObject.active = true;
            PlayButton.isEnabled = false;
            FreeCardPlayButton.isEnabled = false;
        }
    }
    public void LoadLevel()
    {
        GlobalData.NextLoadedLevel = level;
        // Only this path sets the Mission game type; FreePlay leaves it unchanged.
        GlobalData.LastPlayedGameType = GameType.Mission;
        Invoke("DelayedLoading", 0.3f);
    }
    public void FreePlay()
    {
        if (PlayerData.PlayerCard < 1)
        {
            PopUpWindow.instance.PopNoCard();
        }
        else
        {
            GlobalData.StartWithCard = true;
            // The card is spent before loading, so it is gone even though the scene has not
            // started yet.
            PlayerData.Level_SetCards(PlayerData.PlayerCard - 1);
            GlobalData.NextLoadedLevel = level;

            Invoke("DelayedLoading", 0.3f);
        }
    }
    private void DelayedLoading()
    {
        GlobalData.FromPreLevel = false;
        Application.LoadLevel("loading");
    }
    public override void Show()
    {
        base.Show();
        DetailInitial(MainMenuPageSwitch.instance.PreviousPressedLevelNumber);
    }
    public void AvalibleCheck()
    {        
        if (level <= GlobalData.LevelNumbers)
        {
            LevelAvalible = true;
        }
        else
        {
            LevelAvalible = false;
        }
    }
    public void DeactiveLevelData()
    {
        for (int i = 0; i < Label_TimeLadder.Length; i++)
        {
            Label_TimeLadder[i].gameObject.SetActiveRecursively(false);
        }
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].gameObject.SetActiveRecursively(false);
            Stars[i].spriteName = StarNonAcquireSpriteName;
        }
        mBar.gameObject.SetActiveRecursively(false);
    }
    public void ActiveLevelData()
    {
        for (int i = 0; i < Label_TimeLadder.Length; i++)
        {
            Label_TimeLadder[i].gameObject.SetActiveRecursively(true);
        }
        for (int i = 0; i < Stars.Length; i++)
        {
            Stars[i].gameObject.active = true;
        }
        mBar.gameObject.SetActiveRecursively(true);

    }
    

    /// <summary>
    /// Maps a time to 0..1 in steps of 0.2 per threshold, with linear blending inside a step. It
    /// expects the reversed, descending ladder. With {50,40,30,20,10} and a time of 25, the first
    /// match scanning down from j = 4 is j = 2 (25 &lt;= 30), so neat = 0.6 and the result is 0.6 +
    /// (1 - (25 - 20) / (30 - 20)) * 0.2 = 0.7. A time of 10 or less gives 1.
    /// </summary>
    private float PercentageCalculate(float TIME)
    {
        float ret = 0f;
        
        float neat = 0f;
        
        int j = 0;
        
        j = TimeLadder.Length - 1;
        
        for (; j >= 0; j--)
        {
            // A time within 0.01 of a threshold counts as meeting it.
            if (TIME < TimeLadder[j] || FloatEqual(TIME, TimeLadder[j]))
            {
                neat = (j + 1) * 0.2f;
                break;
            }
        }

        if (FloatEqual(neat, 0))
        {
            // Slower than every threshold: 55 gives (1 - 5 / 10) * 0.2 = 0.1, and 70 gives -0.2,
            // which is clamped to 0.
            ret = neat + (1 - (TIME - TimeLadder[0]) / (TimeLadder[0] - TimeLadder[1])) * 0.2f;
            if (ret < 0)
            {
                ret = 0f;
            }
        }
        else if (FloatEqual(neat, 1))
        {
            ret = 1f;
        }
        else
        {
            ret = neat + (1 - (TIME - TimeLadder[j + 1]) / (TimeLadder[j] - TimeLadder[j + 1])) * 0.2f;
        }
        
        return ret;
    }

    private bool FloatEqual(float a, float b)
    {
        // This class uses a tolerance of 0.01, while Area's copy uses 0.001.
        return (Mathf.Abs(a - b) < 0.01f);
    }

    private void ReverseArray()
    {
        int temp = TimeLadder[0];
        TimeLadder[0] = TimeLadder[4];
        TimeLadder[4] = temp;
        temp = TimeLadder[1];
        TimeLadder[1] = TimeLadder[3];
        TimeLadder[3] = temp;
    }
	public void CloseWindow()
	{
		MainMenuPageSwitch.instance.CloseSecondaryPages();
	}
    public void ChangeSprite(GameObject obj)
    {
        obj.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = ButtonPressedSpriteName;
    }
    public void RevertSprite(GameObject obj)
    {
        obj.transform.FindChild("Sprite").GetComponent<UISprite>().spriteName = ButtonOriginalSpriteName;
    }
}
