/*
 * Manages one in-game popup at a time through a static instance set in Awake and cleared in
 * OnDestroy. Pop shows the page for a type, if that page is assigned, and records the type in
 * IGType. Close hides the page for the recorded type, applies that type's side effects and resets
 * IGType to Empty. Opening NoCard freezes time and pauses the game; closing FreeCardHint restores
 * time scale 1 and sets the game running.
 */
using UnityEngine;

public class InGamePopUps : MonoBehaviour
{
    public static InGamePopUps instance;
    public NoCard nc;
    public CardUsing cu;
    public MiniReward mr;
    public CardHint ch;
    public Rate rt;
    public NoAddFive naf;
    public InGamePopType IGType;

    private void Awake()
    {
        instance = this;
    }

    public void Close()
    {
        switch (this.IGType)
        {
            case InGamePopType.NoCard:
                this.nc.Hide();
                break;

            case InGamePopType.CardUsing:
                this.cu.Hide();
                break;

            case InGamePopType.NoAddFive:
                this.naf.Hide();
                break;

			// Closing the mini reward grants one diamond, saves it, logs the event and stamps the
			// server time for the first mini-game manager found, checked in this order. If none is
			// present, no diamond is given and the page just hides.
			case InGamePopType.MiniReward:
				if(MarchForwardGameManager.instance != null)
				{
					PlayerData.PlayerDiamond = PlayerData.PlayerDiamond + 1;
					PlayerData.SetDiamond(PlayerData.PlayerDiamond);
					Platform.flurryEvent_GetRewardFromMini("MF");
		            PlayerData.SetLastMFTime(Platform.GetServerTime());
				}
				else if(RollingSkyGameManager.instance != null)
				{
					PlayerData.PlayerDiamond = PlayerData.PlayerDiamond + 1;
					PlayerData.SetDiamond(PlayerData.PlayerDiamond);
					Platform.flurryEvent_GetRewardFromMini("RS");
		            PlayerData.SetLastRSTime(Platform.GetServerTime());
				}
				else if(ShootGameManager.instance != null)
				{
					PlayerData.PlayerDiamond = PlayerData.PlayerDiamond + 1;
					PlayerData.SetDiamond(PlayerData.PlayerDiamond);
					Platform.flurryEvent_GetRewardFromMini("STB");
		            PlayerData.SetLastSTBTime(Platform.GetServerTime());
				}
                this.mr.Hide();
                break;
            // Sets the time scale back to 1 and the game state to running when the free-card hint
            // closes.
            case InGamePopType.FreeCardHint:
                this.ch.Hide();
                Time.timeScale = 1;
                LevelGameManager.instance.GameState = BaseGameManager.GameState_Running;
                break;
            case InGamePopType.Rate:
                this.rt.Hide();
                break;

            default:
                break;
        }
        // Cleared after every close, so a second Close without a new Pop falls through to the
        // default case.
        this.IGType = InGamePopType.Empty;
    }
    void OnDestroy()
    {
        instance = null;
    }
    public void ButtonClicked()
    {
        AudioController.instance.play(AudioType.Click);
    }

    public void Pop(InGamePopType type)
    {
        switch (type)
        {
            // Only this popup sets the time scale to 0 and pauses the game state. If nc is
            // unassigned, nothing happens and IGType is unchanged.
            case InGamePopType.NoCard:
                if (this.nc != null)
                {
                    this.nc.Show();
                    this.IGType = InGamePopType.NoCard;
                    Time.timeScale = 0;
                    LevelGameManager.instance.GameState = BaseGameManager.GameState_Pause;
                }
                break;

            case InGamePopType.CardUsing:
                if (this.cu != null)
                {
                    this.cu.Show();
                    this.IGType = InGamePopType.CardUsing;
                }
                break;

            case InGamePopType.FreeCardHint:
                if (this.ch != null)
                {
                    this.ch.Show();
                    this.IGType = InGamePopType.FreeCardHint;
                }
                break;
            case InGamePopType.MiniReward:
                if (this.mr != null)
                {
                    this.mr.Show();
                    this.IGType = InGamePopType.MiniReward;
                }
                break;
            case InGamePopType.Rate:
                if (this.rt != null)
                {
                    this.rt.Show();
                    this.IGType = InGamePopType.Rate;
                }
                break;
            case InGamePopType.NoAddFive:
                if (this.naf != null)
                {
                    this.naf.Show();
                    this.IGType = InGamePopType.NoAddFive;
                }
                break;

            default:
                break;
        }
    }
    /// <summary>
    /// Close runs first and hides the recorded popup, then the card is spent.
    /// </summary>
    public void UseFreeCard()
    {
        this.Close();
        LevelGameManager.instance.UseFreeCard();
    }

    /// <summary>
    /// Stores which store item to show in GlobalData, then asks the level manager to open the
    /// store.
    /// </summary>
    public void GoToBallStore()
    {
        GlobalData.NextItem = (int)NextShowedItem.Ball;
        LevelGameManager.instance.GoToStore();
    }

    public void GoToCardStore()
    {
        GlobalData.NextItem = (int)NextShowedItem.Card;
        LevelGameManager.instance.GoToStore();
    }

    public void Rate()
    {
		Platform.rating();
        this.Close();
    }
}
