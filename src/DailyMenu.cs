/*
 * Shows the seven-day login bonus. Initialize resets every DayButton, then asks Platform for the
 * active bonus day. If that day is not -1, earlier days are marked complete and that day becomes
 * claimable; otherwise the count of bonuses already taken sets how many days show complete.
 * GetReward maps the pressed button's name to a reward and marks the button pressed. It then
 * records the claim with Platform and PlayerData, saves, and can schedule a reminder notification.
 */
using UnityEngine;

public class DailyMenu : MenuPage
{
    public DayButton[] Btns;
    private System.TimeSpan ts;
    public void CloseWindow()
    {
        MainMenuPageSwitch.instance.CloseSecondaryPages();
    }
    public override void Show()
    {
        base.Show();
        GlobalData.DailyEntered=true;
        Initialize();
    }
    public void Initialize()
    {
        int ActiveDay = Platform.getDailyBonusDay();
        int count = Platform.getBonusAlreadyGetCount();

        for (int i = 0; i < Btns.Length; i++)
        {
            Btns[i].btn.isEnabled = false;
            Btns[i].Initial(i + 1);
        }

        // ActiveDay is a zero-based index: 2 marks days 1 and 2 complete and makes day 3
        // claimable.
        if (ActiveDay != -1)
        {
            for (int i = 0; i < ActiveDay; i++)
            {
                Btns[i].SetComplete();
            }
            Btns[ActiveDay].SetActive();
        }
        else
        {
            // With <=, a count of 9 gives 9 % 7 = 2 and marks three days complete, and a count of
            // 0 still marks day 1.
            for (int i = 0; i <= count % 7; i++)
            {
                Btns[i].SetComplete();
            }
        }
    }
    public void ResetGiftMenu()
    {
        for (int i = 0; i < Btns.Length; i++)
        {
            Btns[i].Initial(i + 1);
        }
    }
    public void GetReward(GameObject obj)
    {
        // An unmatched name grants nothing, but the claim steps below still run.
        switch (obj.name)
        {
            case "Button1":
                Platform.flurryEvent_GetDailyBonusTimes(1);
                PlayerData.Level_SetAddFive(PlayerData.PlayerAddFive + 2);
                break;
            case "Button2":
                Platform.flurryEvent_GetDailyBonusTimes(2);
                PlayerData.Level_SetAddFive(PlayerData.PlayerAddFive + 4);
                break;
            case "Button3":
                Platform.flurryEvent_GetDailyBonusTimes(3);
                PlayerData.Level_SetCards(PlayerData.PlayerCard + 3);
                break;
            case "Button4":
                Platform.flurryEvent_GetDailyBonusTimes(4);
                PlayerData.Level_SetAddFive(PlayerData.PlayerAddFive + 5);
                break;
            case "Button5":
                Platform.flurryEvent_GetDailyBonusTimes(5);
                PlayerData.Level_SetAddFive(PlayerData.PlayerAddFive + 5);
                break;
            case "Button6":
                Platform.flurryEvent_GetDailyBonusTimes(6);
                PlayerData.Level_SetAddFive(PlayerData.PlayerAddFive + 6);
                break;
            case "Button7":
                Platform.flurryEvent_GetDailyBonusTimes(7);
                // The diamond total changes in memory first and is then saved through SetDiamond.
                PlayerData.PlayerDiamond += 20;
                PlayerData.SetDiamond(PlayerData.PlayerDiamond);
                break;
            default:
                break;
        }
        // The DayButton component sits on the parent of the clicked object.
        obj.transform.parent.GetComponent<DayButton>().Pressed();
        Platform.setDailyBonusDay();
        PlayerData.HasGetReward = true;
        PlayerData.SetHasGetReward(PlayerData.HasGetReward);
        PlayerData.SaveData();

        if (PlayerData.NotifyOn)
        {
            // The reminder text is the first entry of Platform.notification.
            Platform.setNotification((int)NotificationType.DailyReward, PlayerData.HasGetReward, 0, "Rolling Ball", Platform.notification[0]);
        }

        if(PlayerDataDisplay.instance!=null)
        PlayerDataDisplay.instance.Display();
    }
}
