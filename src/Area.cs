/*
 * Draws one map area made of LevelPerArea (6) levels. Show stores the area number and costs and
 * decides whether the area is open. It then calls UnLock or Lock to switch between the star total
 * and the unlock button. Last, ShowLevel fills each LevelButton and the link lines from the saved
 * best times and stars. Area 1 is always open. Any other area opens if its saved unlock type is
 * set, or if the previous area's last level has a nonzero best and the player has at least the
 * star cost. UnLockWithDiamond saves the area as open and redraws it.
 */
using UnityEngine;

public class Area : MonoBehaviour
{
    /// <summary>
    /// Appended to the area's star total, so a total of 12 reads "12/30".
    /// </summary>
    private const string MaxStarsSuffix = "/30";
    
    public UILabel AreaStarNum;
    public UISprite StarSprite;
    public UIButton UnLockButton;
    public LevelButton[] Lbtns;
    public UILabel StarUnlockCondition;
    public UISprite[] LinkLines;

    
    /// <summary>
    /// Sized from LevelPerArea when the object is created. ShowLevel indexes it by button and by
    /// link-line position, so neither array may have more than six entries.
    /// </summary>
    private bool[] LevelsFinished = new bool[LevelPerArea];

    private int AreaNum;
    
    public bool IfUnLockWithDiamond = false;

    public bool IfAvailable = false;
    
    private int CostOfDiamonds;
    private int CostOfStars;

    public static int LevelPerArea = 6;

    /// <summary>
    /// Stores the costs only and redraws nothing; Show overwrites both values anyway.
    /// </summary>
    public void CostInitialize(int StarCost,int DiamondCost)
    {
        CostOfDiamonds = DiamondCost;
        CostOfStars = StarCost;


    }

    public void Show(int areanum, int StarCost,int DiamondCost)
    {
        for(int i=0;i<LinkLines.Length;i++)
        {
            // Hide every line first, so only the ones ShowLevel turns back on stay visible.
            LinkLines[i].gameObject.SetActiveRecursively(false);
        }
        AreaNum = areanum;
        
        CostOfDiamonds = DiamondCost;
        CostOfStars = StarCost;

        if(AreaNum == 1)
        {
            IfAvailable = true;
            IfUnLockWithDiamond = PlayerData.GetAreaUnLockType(AreaNum);
            UnLock();
            ShowLevel();
            return;
        }
        
        IfUnLockWithDiamond = PlayerData.GetAreaUnLockType(AreaNum);

        if (IfUnLockWithDiamond)
        {
            IfAvailable = true;
        }
        else
        {
            // For area 3 this reads the best of level 12, the last level of area 2. A best within
            // 0.001 of zero counts as unplayed.
            IfAvailable = (!FloatEqual(PlayerData.Level_GetBest(LevelPerArea * (AreaNum - 1)), 0)) && (PlayerData.PlayerStar >= CostOfStars);
        }
        
        if (IfAvailable)
        {
            UnLock();
        }
        else
        {
            Lock();
        }
        
        ShowLevel();
    }
    
    private void ShowLevel()
    {
        int LevelNumber;
        int StarOfLevel;
        bool IfUnlock;
        bool IfLevelFinished;

        // Area 3 gives 6 * 2 + 1 = 13, so its buttons show levels 13 to 18.
        int FirstLevel = LevelPerArea * (AreaNum - 1) + 1;
        int TotalStarOfArea = 0;

        if(IfAvailable)
        {
            if (IfUnLockWithDiamond)
            {
                // A diamond-opened area opens every level regardless of progress and shows every
                // link line.
                for (int i = 0; i < Lbtns.Length; i++)
                {
                    LevelNumber = FirstLevel + i;

                    StarOfLevel = PlayerData.Level_GetStars(LevelNumber);
                    TotalStarOfArea += StarOfLevel;
                    IfUnlock = true;
                    IfLevelFinished = (!FloatEqual(PlayerData.Level_GetBest(LevelNumber), 0));

                    Lbtns[i].Show(LevelNumber,StarOfLevel,IfUnlock,IfLevelFinished);
                }
                for (int j = 0; j < LinkLines.Length; j++)
                {
                    LinkLines[j].gameObject.SetActiveRecursively(true);
                }
            }
            else
            {
                for (int n = 0; n < Lbtns.Length; n++)
                {
                    // All finished flags are cached first so that each button can look at the
                    // level before it.
                    LevelsFinished[n] = (!FloatEqual(PlayerData.Level_GetBest(FirstLevel + n), 0));
                }

                LevelNumber = FirstLevel;
                StarOfLevel = PlayerData.Level_GetStars(LevelNumber);
                TotalStarOfArea += StarOfLevel;
                IfUnlock = true;
                IfLevelFinished = LevelsFinished[0];
                Lbtns[0].Show(LevelNumber, StarOfLevel, IfUnlock, IfLevelFinished);

                for (int i = 1; i < Lbtns.Length; i++)
                {
                    LevelNumber = FirstLevel + i;

                    StarOfLevel = PlayerData.Level_GetStars(LevelNumber);
                    TotalStarOfArea += StarOfLevel;
                    // A level opens only once the level before it is finished. For example, 15
                    // opens when 14 has a nonzero best.
                    IfUnlock = LevelsFinished[i - 1];
                    IfLevelFinished = LevelsFinished[i];

                    Lbtns[i].Show(LevelNumber, StarOfLevel, IfUnlock, IfLevelFinished);
                }
                for (int j = 0; j < LinkLines.Length; j++)
                {

                    // Line j lights only when level j of this area is finished.
                    if (LevelsFinished[j])
                    {
                        LinkLines[j].gameObject.SetActiveRecursively(true);
                    }
                }
            }
        }
        else
        {
            // A closed area shows all six buttons locked with no stars, and its total stays 0.
            for (int i = 0; i < Lbtns.Length; i++)
            {
                LevelNumber = FirstLevel + i;

                StarOfLevel = 0;
                IfUnlock = false;
                IfLevelFinished = false;

                Lbtns[i].Show(LevelNumber, StarOfLevel, IfUnlock, IfLevelFinished);
            }

        }
        AreaStarNum.text = TotalStarOfArea.ToString() + MaxStarsSuffix;
    }

    private bool FloatEqual(float a, float b)
    {
        return (Mathf.Abs(a - b) < 0.001f);
    }
    private void Lock()
    {
        StarSprite.gameObject.active = false;
        AreaStarNum.gameObject.active = false;
        UnLockButton.isEnabled = true;
        UnLockButton.gameObject.SetActiveRecursively(true);
        
        // Shows the player's total stars against the cost: 20 stars and a cost of 36 give "20/36".
        string costText = CostOfStars.ToString();
        string starsText = PlayerData.GetTotalStars().ToString();
        starsText += "/";
        StarUnlockCondition.text = starsText + costText;
    }
    private void UnLock()
    {
        StarSprite.gameObject.active = true;
        AreaStarNum.gameObject.active = true;
        UnLockButton.isEnabled = false;
        UnLockButton.gameObject.SetActiveRecursively(false);
    }

    public void UnLockWithDiamond()
    {
        // Saving both flags makes the next Show take the diamond branch. This method reads and
        // changes no diamond amount.
        PlayerData.SetAvailableOfArea(AreaNum, true);
        PlayerData.SetAreaUnlockType(AreaNum, true);
        IfAvailable = true;
        IfUnLockWithDiamond = true;
        UnLock();
        ShowLevel();
    }

    public void PopUpConfirmWindow()
    {
        MissionMenu.MM.PopUpConfirmWindow(AreaNum);
    }
}
