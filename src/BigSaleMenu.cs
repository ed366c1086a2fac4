/*
 * Runs the limited-time sale page. OnEnable works out the time left until the saved sale end date.
 * If the sale has ended or sold out it shows the sold-out state; otherwise it starts a
 * once-a-second countdown. TimeCountDown counts down its own copy of the remaining time and
 * switches to sold out once that drops below zero. Buy makes a billing call and, when it returns
 * false, grants the bundle, marks the sale sold out and saves. Hide works out the remaining time
 * again and brings back the title countdown only while the sale is still running.
 */
using UnityEngine;

public class BigSaleMenu : MenuPage {
	public UILabel CountDownText;
    public UIButton BuyButton;
    public UISprite ADFree;
	private System.TimeSpan timeremaining;
    private System.TimeSpan OneSecond;
    private Transform PriceTr;
    private Vector3 PriceScale = new Vector3(1f, 1f, 1f);
    private Vector3 SoldOutScale = new Vector3(0.8f, 0.8f, 1f);

    private void Awake()
    {
        // The price label is the button's "Label" child. It is cached in Awake because OnEnable
        // and every sold-out path change its text and scale.
        PriceTr = BuyButton.transform.FindChild("Label");
    }
    private void Start()
    {
        // One second is TicksPerSecond, 10,000,000 ticks.
        OneSecond = new System.TimeSpan(System.TimeSpan.TicksPerSecond);
    }
	public void CloseWindow()
	{
		MainMenuPageSwitch.instance.CloseSecondaryPages();
	}
	public override void Show()
	{
		base.Show();
		Platform.hideFeatureView();
        if (MainMenuPageSwitch.instance != null)
        {
            MainMenuPageSwitch.instance.rsp.SetNoAdPos();
        }
		GlobalData.BigsaleEntered = true;
        if (MainMenuPageSwitch.instance != null)
        {
            MainMenuPageSwitch.instance.te.HideTitleCountDown();
        }
	}
    private void OnEnable()
    {
        PriceTr.localScale = PriceScale;
        timeremaining = PlayerData.SaleEndDate - System.DateTime.Now;

        CountDownText.text = "0:00:00";
        // Negative ticks mean the end date has passed.
        if (timeremaining.Ticks < 0 || PlayerData.SaleSellOut)
        {
            BuyButton.isEnabled = false;
            ADFree.gameObject.active = false;
            PriceTr.GetComponent<UILabel>().text = "SoldOut";
            PriceTr.localScale = SoldOutScale;
        }
        else
        {
            BuyButton.isEnabled = true;
            PriceTr.GetComponent<UILabel>().text = "4.99$";
            InvokeRepeating("TimeCountDown", 0f, 1f);
        }
    }

	private void TimeCountDown()
	{
		// The label shows the value before the subtraction, so 1:00:05 is displayed first and
		// 1:00:04 on the next tick.
		CountDownText.text = GenericFunction.TimeToTimeString(timeremaining);
		timeremaining = timeremaining.Subtract(OneSecond);
		if (timeremaining.TotalSeconds < 0)
		{
            if (IsInvoking("TimeCountDown"))
            {
                CancelInvoke("TimeCountDown");
            }
            BuyButton.isEnabled = false;
            ADFree.gameObject.active = false;
            PriceTr.GetComponent<UILabel>().text = "SoldOut";
            PriceTr.localScale = SoldOutScale;
		}
	}
    private void OnDisable()
    {
        if (IsInvoking("TimeCountDown"))
        {
            CancelInvoke("TimeCountDown");
        }
    }
    public void Buy()
    {
        Platform.flurryEvent_ClickBuyInBigSaleTimes();
        Platform.flurryEvent_BigSalePurchaseUserLevel(PlayerData.NextNotPlayedLevel);
        // Items are granted only when this call returns false; what the return value means is
        // decided inside Platform.
        bool result = Platform.callBilling(6);

        if (!result)
        {
            // The sale deadline notification is cancelled once the bundle is granted.
            Platform.cancleNotification((int)NotificationType.SaleDeadLine);

			AudioController.instance.play(AudioType.Coin);
			PlayerData.PlayerCard += Platform.BigSaleCard_ADD;
			
            PlayerData.SetUpperLimitAvailable(true);
			PlayerData.Level_SetCards(PlayerData.PlayerCard);
			
			int[] availables = PlayerData.GetAvailableCloth();
            // Slot 4 is marked owned and set as the ball cloth. The flags are then joined digit by
            // digit, so {1,0,0,0,1} becomes "10001".
            availables[4] = 1;
			PlayerData.SetBallCloth(4);

            string availablesString = string.Empty;
			
            for (int i = 0; i < availables.Length; i++)
            {
                availablesString += availables[i].ToString();
            }
            PlayerData.SetAvailableCloth(availablesString);
			if(PlayerDataDisplay.instance != null) PlayerDataDisplay.instance.Display();
			PlayerData.SetSaleSellOut(true);
            if (LevelGameManager.instance != null) LevelGameManager.instance.InLevelPurchase();

            // Saved once after all the fields above are set, and before the page switches to sold
            // out.
            PlayerData.SaveData();

            PurchaseSuccessUpdate();
        }
    }
    public void PurchaseSuccessUpdate()
    {
        BuyButton.isEnabled = false;
        ADFree.gameObject.active = false;
        PriceTr.GetComponent<UILabel>().text = "SoldOut";
        PriceTr.localScale = SoldOutScale;
        if (IsInvoking("TimeCountDown"))
        {
            CancelInvoke("TimeCountDown");
        }
        CountDownText.text = "0:00:00";
    }
	public override void Hide()
	{
		Platform.showFeatureView();
        timeremaining = PlayerData.SaleEndDate - System.DateTime.Now;
        // The title countdown returns only when the switcher exists, time is left, the sale is not
        // sold out and the menu state is Title.
        if (MainMenuPageSwitch.instance != null && timeremaining.Ticks > 0 && !PlayerData.SaleSellOut && MainMenuPageSwitch.instance.NowState == MainMenuState.Title)
        {
            MainMenuPageSwitch.instance.te.ShowTitleCountDown();
        }
		base.Hide();
	}
}
