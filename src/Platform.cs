/*
 * Bridges the game to the Android activity hosting Unity: static wrappers forward ads, billing,
 * notifications, daily bonus, stored currency, analytics events and a limited-time offer timer to
 * Java methods on the current activity. init must run first; it looks up the activity once, and
 * when the activity is null (debug builds, or a failed connection check) every wrapper skips the
 * Java call and returns a fixed fallback. One instance survives scene loads and receives callbacks
 * such as purchase success, video reward and ad closing, which update PlayerData and whichever
 * menus or game managers exist.
 */
using UnityEngine;

public class Platform : MonoBehaviour
{
    /// <summary>
    /// Total seconds allowed for the fake loading phase; init subtracts the time the activity
    /// reports as left to get lanuchWaitTime, and it also serves as the limited-offer fallback.
    /// </summary>
    const float FAKE_LOADING_TIME = 5f;
    /// <summary>
    /// Length of a new limited-time offer in seconds: 24*3600 = 86400.
    /// </summary>
    const int LIMITED_TIME_OFFER_TIME = 24 * 3600;

    public static string[] notification = { "Your haven't claimed your daily rewards, go get them!",
                                              "The secret of the universe is waiting for you to explore.",
                                              "Special promotion is near the end.",
                                              "Come to get universe crystal!"};

    /// <summary>
    /// jc is the UnityPlayer Java class. currentActivity is its currentActivity static, or null
    /// when init rejects it, and every wrapper checks it before calling Java.
    /// </summary>
    public static AndroidJavaClass jc;
    public static AndroidJavaObject currentActivity;

    /// <summary>
    /// Seconds to wait at launch; init sets it and never lets it fall below 0.1.
    /// </summary>
    public static float lanuchWaitTime;

    /// <summary>
    /// Gate for onAndroidCreate: only when this is true does that callback reconnect, create
    /// billing and hide the fake loading.
    /// </summary>
    public static bool hasWaitFakeLoadingOver = false;

    /// <summary>
    /// GOODS_ID, GOODS_PRICE and COINS_ADD are parallel arrays indexed by product number 0..6.
    /// Index 6 is the big-sale bundle, which onPurcaseSuccess handles separately instead of through
    /// COINS_ADD.
    /// </summary>
    public const int GOODS_COUNT = 7;
    public static string[] GOODS_ID = { "product_1", "product_2", "product_3", "product_4", "product_5", "product_6", "product_7" };
    public static float[] GOODS_PRICE = { 1.99f, 4.99f, 9.99f, 19.99f, 49.99f, 99.99f, 4.99f };
    public static int[] COINS_ADD = { 50, 130, 300, 650, 1700, 3500, 0 };

    /// <summary>
    /// Cards granted by the big-sale purchase.
    /// </summary>
    public static int BigSaleCard_ADD = 5;

    /// <summary>
    /// Offer countdown state: remainLimitedTime is the last computed seconds left (zero or below
    /// when no offer is running), and remainLimitedStartTime is the seconds left at
    /// limitedStartTime, a realtimeSinceStartup reading.
    /// </summary>
    static int remainLimitedTime = 0;
    static float remainLimitedStartTime = 0;
    static float limitedStartTime = 0;

    public static bool hasMainMenuShowFullScreen = false;

    public static void init()
    {
        // init runs its body only once; later calls return at once, so the activity is looked up a
        // single time.
        if (isInit)
        {
            return;
        }
        isInit = true;

        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");

        // Debug builds drop the activity, so all wrappers take their fallback paths during
        // development.
        if (Debug.isDebugBuild)
        {
            currentActivity = null;
        }

        // The activity must also report a successful connection, otherwise it is dropped too.
        if (currentActivity != null && !currentActivity.Call<bool>("isUnityAndroidConnectSuccess"))
        {
            currentActivity = null;
        }

        if (currentActivity != null)
        {
            // The activity reports milliseconds left, so 3200 ms left gives 5 - 3.2 = 1.8 s.
            lanuchWaitTime = FAKE_LOADING_TIME - currentActivity.Call<float>("internalGetLeftTime") / 1000.0f;
        }
        else
        {
            lanuchWaitTime = 0;
        }
        // Clamp: an activity reporting more than 4.9 s left, or no activity at all (0), yields
        // 0.1.
        if (lanuchWaitTime < 0.1f)
        {
            lanuchWaitTime = 0.1f;
        }

        // Starts the offer clock from the remaining seconds the activity reports, so
        // getRemainLimitedTime counts down from that stored value.
        limitedStartTime = Time.realtimeSinceStartup;
        remainLimitedTime = internaleGetRemainLimitedTime();
        remainLimitedStartTime = remainLimitedTime;
    }

    /// <summary>
    /// The wrappers from here share one shape: they call the Java method when the activity exists,
    /// and otherwise do nothing or return a fallback.
    /// </summary>
    public static void disableFakeLoading()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalHideFakeLoading");
        }
    }

    public static void showFullScreenSmall()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalShowFullScreenSmall");
        }
    }

    public static void showFullScreenSmallExit()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalShowFullScreenExitSmall");
        }
    }

    public static void hideFullScreenSmall()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalHideFullScreenSmall");
        }
    }
    /// <summary>
    /// True only when the activity reports the small full-screen ad as showing.
    /// </summary>
    public static bool isFullScreenSmallShowing()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("internalIsFullScreenSmallShowing");
        }
        return false;
    }

    public static long GetServerTime()
    {
        // -1 marks that no server time is available.
        if (currentActivity != null)
        {
            return currentActivity.Call<long>("internalGetServerTime");
        }
        return -1;
    }

    //Check if the first date is later than the second date
    public static bool DateOneLaterThanDateTwo(long T1, long T2)
    {
        // Without an activity no comparison is made and true is returned.
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("DateOneLaterThanDateTwo", T1, T2);
        }
        else
            return true;
    }

    public static bool willShowFullScreenSmall()
    {
        // The small full-screen ad is shown only if one is ready and ad-free mode is off.
        return isFullScreenSmallReady() && !getAdFree();
    }

    public static bool isFullScreenSmallReady()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("internalIsFulScreenSmallReady");
        }
        return false;
    }

    public static void showFeatureView()
    {
        // No feature view is shown while PlayerData.ShouldRate is set; both overloads check this.
        if (PlayerData.ShouldRate)
        {
            return;
        }
        // The parameterless overload uses the MIDDLE position, passed to Java as its int value.
        FeatureViewPosType type = FeatureViewPosType.MIDDLE;
        if (currentActivity != null)
        {
            currentActivity.Call("internalShowFeatureView", (int)type);
        }
    }

    public static void showFeatureView(FeatureViewPosType type)
    {
        if (PlayerData.ShouldRate)
        {
            return;
        }
        if (currentActivity != null)
        {
            currentActivity.Call("internalShowFeatureView", (int)type);
        }
    }

    public static void setNotification(int id, bool hasGetReward, long delay, string title, string message)
    {
        if (currentActivity != null)
        {
            // Java receives the flag as 1 or 0, and the arguments are packed into an object array
            // in the order id, flag, delay, title, message.
            currentActivity.Call("internalSetNotification", new object[] { id, hasGetReward ? 1 : 0, delay, title, message });
        }
    }

    public static void cancleNotification(int id)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalCancelNotification", new object[] { id });
        }
    }

    public static void cancleAllNotification()
    {
        if (currentActivity != null)
        {
            // Cancels ids 1 to 4 one by one; a notification set with any other id is left in
            // place.
            const int COUNT = 4;
            for (int i = 1; i <= COUNT; i++)
            {
                Platform.cancleNotification(i);
            }
        }
    }

    public static void hideFeatureView()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalHideFeatureView");
        }
    }

    public static void showMoreGames()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalMoreGames");
        }
    }

    public static void rating()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalDirectToMarket");
        }
    }

    public static void setAdFree()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalSetAdFreeTrue");
        }
        // Visible ads are hidden right after ad-free mode is turned on.
        Platform.hideFeatureView();
        Platform.hideFullScreenSmall();
    }

    public static bool getAdFree()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<bool>("internalGetAdFree");
        }
        return false;
    }

    public static int readCoins()
    {
        if (currentActivity != null)
        {
            // -1 separates "no activity" from a stored balance of zero; saveCoins returns whether
            // the value was handed to Java.
            return currentActivity.Call<int>("internalGetGoldAmounts");
        }
        return -1;
    }

    public static bool saveCoins(int coins)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalSaveGoldAmounts", coins);
            return true;
        }
        return false;
    }

    public static int readMoney()
    {
        if (currentActivity != null)
        {
            // Same sentinel scheme as readCoins: -1 when there is no activity.
            return currentActivity.Call<int>("internalGetMoneyAmounts");
        }
        return -1;
    }

    public static bool saveMoney(int count)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalSaveMoneyAmounts", count);
            return true;
        }
        return false;
    }
    public static void quitGame()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalQuitGame");
        }
    }

    public static bool canShowDailyBonus()
    {
        if (currentActivity != null)
        {
            // Whether the daily bonus is available is decided on the Java side; without an
            // activity the answer is false.
            return currentActivity.Call<bool>("internalCanShowBonus");
        }
        return false;
    }

    public static bool IfOnline()
    {
        if (currentActivity != null)
        {
            // Treated as offline when there is no activity.
            return currentActivity.Call<bool>("internalIfOnline");
        }
        return false;
    }

    public static void setDailyBonusDay()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalSetDailyBonusDay");
        }
    }

    public static int getDailyBonusDay()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<int>("internalGetDailyBonusDay");
        }
        // Falls back to 0, while getBonusAlreadyGetCount below falls back to -1.
        return 0;
    }

    public static int getBonusAlreadyGetCount()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<int>("internalGetBonusAlreadyGetCount");
        }
        return -1;
    }

    static void internalSaveTimeLimitedOffer(bool isCompleteCurrent)
    {
        if (currentActivity != null)
        {
            // Tells Java whether the current offer was completed (1, from
            // completeCurrentTimeLimitedOffer) or just started (0, from startTimeLimitedOffer),
            // and logs the save either way.
            currentActivity.Call("internalSaveTimeLimitedOffer", isCompleteCurrent ? 1 : 0);
        }
        Debug.Log("save LTD");
    }

    static int internaleGetRemainLimitedTime()
    {
        if (currentActivity != null)
        {
            return currentActivity.Call<int>("internalGetRemainLimitedTime");
        }
        // Without an activity the offer clock starts at FAKE_LOADING_TIME, that is, 5 seconds
        // left.
        return (int)FAKE_LOADING_TIME;
    }

    public static void startTimeLimitedOffer()
    {
        // Saves the new offer, then restarts the local clock at 86400 s from now.
        Platform.internalSaveTimeLimitedOffer(false);
        remainLimitedTime = LIMITED_TIME_OFFER_TIME;
        remainLimitedStartTime = remainLimitedTime;
        limitedStartTime = Time.realtimeSinceStartup;
    }

    public static int getRemainLimitedTime()
    {
        // The stored value is checked before it is recomputed, so the call on which the countdown
        // first reaches zero or below returns that value, and later calls return -1 until
        // startTimeLimitedOffer runs again.
        if (remainLimitedTime <= 0)
        {
            return -1;
        }
        // Seconds left equal the seconds left at the start minus the real time elapsed: 86400
        // started 100.7 s ago gives (int)86299.3 = 86299.
        remainLimitedTime = (int)((remainLimitedStartTime - (Time.realtimeSinceStartup - limitedStartTime)));
        return remainLimitedTime;
    }

    public static void completeCurrentTimeLimitedOffer()
    {
        Platform.internalSaveTimeLimitedOffer(true);
        // -1 makes getRemainLimitedTime report no offer from now on.
        remainLimitedTime = -1;
    }

    void Awake()
    {
        // Singleton: the first instance persists across scene loads, and any later copy destroys
        // its whole GameObject.
        if (instance == null)
        {
            instance = this;
            // Renames the object to its type name "Platform", so its name is fixed whatever the
            // scene called it.
            gameObject.name = base.GetType().ToString();
            DontDestroyOnLoad(this);
        }
        else
        {

            Destroy(gameObject);
        }
    }

    void OnDestroy()
    {
        // Only the live instance clears the static, so a destroyed duplicate cannot unset it.
        if (this == instance)
        {
            instance = null;
        }
    }

    #region 接收Android Message
    public void onAndroidCreate(string message)
    {
        // Runs only after the fake loading wait is over. It re-reads currentActivity straight from
        // UnityPlayer, so jc must already be set by init, and this path does not repeat init's
        // debug and connection checks.
        if (hasWaitFakeLoadingOver)
        {
            currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
            createBilling();
            disableFakeLoading();
            Platform.hideFeatureView();
        }
    }
    #endregion

    #region inapp underline
    public static void createBilling()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("creatBilling");
        }
    }

    public static bool callBilling(int id)
    {
        // Ids outside 0..6 (GOODS_ID.Length is 7) are logged and refused.
        if (id < 0 || id >= GOODS_ID.Length)
        {
            Debug.LogError("callBilling error: wrong id");
            return false;
        }

        if (currentActivity != null)
        {
            currentActivity.Call("callBilling", id);
            // True only means the request was handed to Java, not that a purchase completed.
            return true;
        }
        return false;
    }

    public void onPurcaseSuccess(string purchaseSku)
    {
        // Maps the SKU back to its product index; an unknown SKU matches nothing and nothing
        // happens.
        for (int i = 0; i < GOODS_ID.Length; i++)
        {
            if (purchaseSku.Equals(GOODS_ID[i]))
            {
                // Every product except index 0 also turns on ad-free mode.
                if (i != 0)
                {
                    Platform.setAdFree();
                }

                // Indices 0 to 5 are diamond packs: product_3 (index 2) sends analytics id 3 and
                // adds COINS_ADD[2] = 300 diamonds.
                if (i < 6)
                {
                    Platform.flurryEvent_GemPurchase(i + 1);

                    if (AudioController.instance != null)
                        AudioController.instance.play(AudioType.Coin);
                    PlayerData.PlayerDiamond += COINS_ADD[i];
                    PlayerData.SetDiamond(PlayerData.PlayerDiamond);



                    if (PlayerDataDisplay.instance != null)
                        PlayerDataDisplay.instance.Display();
                    PlayerData.SaveData();

                    MainMenuPageSwitch.instance.sm.DiamondDisplay();
                }
                else
                {
                    // Index 6 is the big-sale bundle: it cancels the sale-deadline reminder, marks
                    // the sale sold out, enables the upper limit, adds BigSaleCard_ADD cards and
                    // unlocks cloth slot 4.
                    Platform.flurryEvent_BigSalePurchaseSuccessTimes();
                    Platform.cancleNotification((int)NotificationType.SaleDeadLine);

                    if (AudioController.instance != null)
                        AudioController.instance.play(AudioType.Coin);
                    PlayerData.SetSaleSellOut(true);
                    PlayerData.SetUpperLimitAvailable(true);
                    PlayerData.PlayerCard += BigSaleCard_ADD;
                    PlayerData.Level_SetCards(PlayerData.PlayerCard);

                    // unlock shimu
                    int[] availables = PlayerData.GetAvailableCloth();

                    availables[4] = 1; // 取消购买奖励需求

                    // Slot 4 is both made available and equipped.
                    PlayerData.SetBallCloth(4);

                    // Rebuilds the availability string by concatenating each entry, so entries
                    // [1,0,0,0,1] become "10001".
                    string availablesString = string.Empty;
                    for (int k = 0; k < availables.Length; k++)
                    {
                        availablesString += availables[k].ToString();
                    }

                    PlayerData.SetAvailableCloth(availablesString);

                    if (PlayerDataDisplay.instance != null)
                        PlayerDataDisplay.instance.Display();
                    if (MainMenuPageSwitch.instance != null)
                        MainMenuPageSwitch.instance.bsm.PurchaseSuccessUpdate();
                    if (LevelGameManager.instance != null)
                        LevelGameManager.instance.InLevelPurchase();

                    PlayerData.SaveData();
                }
                // Returns after the first match, so a SKU is credited once per callback.
                return;
            }
        }
    }
    #endregion
    #region full screen small
    public void onFullScreenSmallClosed()
    {
        // Acts only while the main menu exists. If no rating is due and no popup is open, the
        // daily bonus comes first; otherwise a big sale not yet entered is shown if it is not sold
        // out and its end date has not passed, and either branch returns.
        if (MainMenuPageSwitch.instance != null)
        {
            if (!PlayerData.ShouldRate)
            {
                if (!PopUpWindow.instance.PopUpActive)
                {
                    if (!GlobalData.DailyEntered && !PlayerData.HasGetReward && Platform.canShowDailyBonus())
                    {
                        MainMenuPageSwitch.instance.ShowDailyMenu();
                        return;
                    }
                    else if (!GlobalData.BigsaleEntered)
                    {
                        if (!PlayerData.SaleSellOut)
                        {
                            // A difference of zero ticks or below means the sale is still running;
                            // exactly at SaleEndDate it is still shown.
                            if ((System.DateTime.Now.Subtract(PlayerData.SaleEndDate).Ticks) <= 0)
                            {
                                MainMenuPageSwitch.instance.ShowBigSaleMenu();
                            }
                        }
                        return;
                    }
                }
            }
            // Reached when a rating is due, a popup is open, or the daily bonus did not apply and
            // the big sale was already entered; only an open exit-game popup is told that the ad
            // closed.
            if (PopUpWindow.instance.PopUpActive)
            {
                if (PopUpWindow.instance.PopType == PopUpWindowType.IfExitGame)
                {
                    PopUpWindow.instance.ExitG.FullScreenSmallClosed();
                }
            }
        }
           
    }
    #endregion

    #region video
    public void videoReward()
    {
        // Outside a level the reward is one diamond, plus a menu refresh and a popup; inside a
        // level LevelGameManager handles it.
        if (LevelGameManager.instance == null)
        {
            PlayerData.PlayerDiamond++;
            PlayerData.SetDiamond(PlayerData.PlayerDiamond);

            if (PlayerDataDisplay.instance != null)
                PlayerDataDisplay.instance.DiamondDisplay(PlayerData.PlayerDiamond);
            MainMenuPageSwitch.instance.mm.RefreshVideoButton();
            MainMenuPageSwitch.instance.sm.DiamondDisplay();

            PopUpWindow.instance.PopVideoReward();
        }
        else
        {
            LevelGameManager.instance.VideoReward();
        }
    }
    public void setVideoButton(string state)
    {
        // Only the exact string "1" enables the video button flag; any other value disables it.
        if (state.Equals("1"))
        {
            GlobalData.canPressVedioReward = true;
        }
        else
        {
            GlobalData.canPressVedioReward = false;
        }
    }

    public static void playRewardVideo()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("internalPlayReward");
        }
    }

    public static bool canShowVideoBt()
    {
        if (currentActivity != null)
        {
            // The video button is shown only if the activity allows it; false without an activity.
            return currentActivity.Call<bool>("internalCanVedioBtShow");
        }
        return false;
    }
    #endregion

    #region flurry analytics

    /// <summary>
    /// Analytics events: each forwards its arguments to the Java method of the same name when an
    /// activity exists.
    /// </summary>
    public static void flurryEvent_PlayMini(string MiniName)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_PlayMini", MiniName);
        }
    }

    public static void flurryEvent_GetRewardFromMini(string MiniName)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_GetRewardFromMini", MiniName);
        }
    }

    public static void flurryEvent_OnTutorialShow(string TutorialName)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_OnTutorialShow", TutorialName);
        }
    }

    public static void flurryEvent_OnTutorialExit(string TutorialName)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_OnTutorialExit", TutorialName);
        }
    }

    public static void flurryEvent_ExitInMinute(int Minute)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_ExitInMinute", Minute);
        }
    }

    public static void flurryEvent_LevelStartTimes(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelStartTimes", level);
        }
    }

    public static void flurryEvent_LevelFirstWinTimes(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelFirstWinTimes", level);
        }
    }

    public static void flurryEvent_LevelFirstPlayTimes(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelFirstPlayTimes", level);
        }
    }

    public static void flurryEvent_LevelWinTimes(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelWinTimes", level);
        }
    }

    public static void flurryEvent_LevelBallDeath(int level, string BallDeathGrade)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelBallDeath", level, BallDeathGrade);
        }
    }

    public static void flurryEvent_LevelRetry(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelRetry", level);
        }
    }

    public static void flurryEvent_LevelRestart(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelRestart", level);
        }
    }

    public static void flurryEvent_LevelNextClick(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelNextClick", level);
        }
    }

    public static void flurryEvent_LevelNoBall(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelNoBall", level);
        }
    }

    public static void flurryEvent_LevelUseCard(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelUseCard", level);
        }
    }

    public static void flurryEvent_LevelClickMainMenuInFinish(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelClickMainMenuInFinish", level);
        }
    }

    public static void flurryEvent_LevelClickMainMenuInPause(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelClickMainMenuInPause", level);
        }
    }

    public static void flurryEvent_LevelGetStars(int level, int star)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelGetStars", level, star);
        }
    }

    public static void flurryEvent_LevelGetAddBall(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_LevelGetAddBall", level);
        }
    }

    public static void flurryEvent_AreaUnlockByGem(int AreaNum)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_AreaUnlockByGem", AreaNum);
        }
    }

    public static void flurryEvent_ItemBought(int ItemId)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_ItemBought", ItemId);
        }
    }

    public static void flurryEvent_GemPurchase(int GemId)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_GemPurchase", GemId);
        }
    }

    public static void flurryEvent_ClothBought(int ClothId)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_ClothBought", ClothId);
        }
    }

    public static void flurryEvent_FunctionButtonClickTime(string ButtonName)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_FunctionButtonClickTime", ButtonName);
        }
    }

    public static void flurryEvent_ShowBigSaleByClickTimes()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_ShowBigSaleByClickTimes");
        }
    }

    public static void flurryEvent_ClickBuyInBigSaleTimes()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_ClickBuyInBigSaleTimes");
        }
    }

    public static void flurryEvent_BigSalePurchaseSuccessTimes()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_BigSalePurchaseSuccessTimes");
        }
    }

    public static void flurryEvent_BigSalePurchaseUserLevel(int level)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_BigSalePurchaseUserLevel", level);
        }
    }

    public static void flurryEvent_MoreGameClickTimes()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_MoreGameClickTimes");
        }
    }

    public static void flurryEvent_GetDailyBonusTimes(int day)
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_GetDailyBonusTimes", day);
        }
    }
		
    public static void flurryEvent_FirstInAdsShowedTimes()
    {
        if (currentActivity != null)
        {
            currentActivity.Call("flurryEvent_FirstInAdsShowedTimes");
        }
    }
    #endregion
    /// <summary>
    /// isInit makes init run only once.
    /// </summary>
    static bool isInit = false;
    /// <summary>
    /// Set only in Awake and cleared only by that same object's OnDestroy.
    /// </summary>
    static Platform instance = null;
}
