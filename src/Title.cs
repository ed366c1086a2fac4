/*
 * Runs the title page. Its buttons pass play, restore, coin and more-games actions on, and Show
 * sets up a big-sale countdown. If the sale end date has passed or the sale has sold out, the sale
 * button and timer are hidden. Otherwise TimeCountDown runs every second, showing the remaining
 * time and subtracting one second. Once the time goes negative, it stops and shows 0:00:00. Hide
 * and HideTitleCountDown cancel the repeat.
 */
using System;
using UnityEngine;
public class Title : MenuPage
{
    public int quicklevel;
    public UIButton Bigsale;
    public UILabel BigSaleTimeRemaining;
    public UISprite MoreGameRedHint;
    private TimeSpan TimeRemaining;
    private TimeSpan OneSecond = new TimeSpan(TimeSpan.TicksPerSecond);

	public void Restore()
	{
		MainMenuPageSwitch.instance.Restore ();	
	}

	public void AddCoin()
	{
		MainMenuPageSwitch.instance.AddCoin ();	
	}

    public void Play()
    {
		Platform.flurryEvent_FunctionButtonClickTime("Play");
		MainMenuPageSwitch.instance.PlayPressed();
    }
    public void MoreGames()
    {
		Platform.flurryEvent_MoreGameClickTimes ();
		PlayerData.SetMoreGamePressed (true);
        Platform.showMoreGames();
		HideMoreGameHint ();
    }

	private void HideMoreGameHint()
	{
		MoreGameRedHint.gameObject.active = false;
	}

	/// <summary>
	/// Records six gift days, with the last gift dated yesterday by local date.
	/// </summary>
	public void SixDays()
	{
		PlayerData.SetAlreadyGiftDays (6);
		DateTime now = DateTime.Now;
		now = now.AddDays (-1);
		PlayerData.SetLastGiftTime (now.Year, now.Month, now.Day);
	}

    public override void Show()
    {
		base.Show ();
        if(PlayerData.MoreGamePressed)
        {
            MoreGameRedHint.gameObject.active = false;
        }
        #region BigSale time Calculation
        if (((DateTime.Now - PlayerData.SaleEndDate).TotalSeconds > 0) || PlayerData.SaleSellOut)
        {
			Bigsale.gameObject.SetActiveRecursively(false);
			BigSaleTimeRemaining.gameObject.SetActiveRecursively(false);
        }
		else
		{
			TimeRemaining = PlayerData.SaleEndDate - DateTime.Now;
			InvokeRepeating("TimeCountDown", 0f, 1f);
		}
        #endregion
    }

	private void TimeCountDown()
	{
		// The label shows the value before the subtraction, so the first tick, at time 0, shows
		// the full remaining time.
		BigSaleTimeRemaining.text = GenericFunction.TimeToTimeString(TimeRemaining);
        TimeRemaining = TimeRemaining.Subtract(OneSecond);
		if(TimeRemaining.TotalSeconds < 0)
		{
			if(IsInvoking("TimeCountDown"))
            	CancelInvoke("TimeCountDown");
			BigSaleTimeRemaining.text = "0:00:00";
		}
	}

	public override void Hide ()
	{
		if(IsInvoking("TimeCountDown"))
            CancelInvoke("TimeCountDown");
		base.Hide ();
	}

    public void ShowTitleCountDown()
    {
        BigSaleTimeRemaining.gameObject.SetActiveRecursively(true);
        // Recomputes the remaining time from the sale end date each time it is shown.
        TimeRemaining = PlayerData.SaleEndDate - DateTime.Now;
        InvokeRepeating("TimeCountDown", 0f, 1f);
    }

    public void HideTitleCountDown()
    {
        if(IsInvoking("TimeCountDown"))
            CancelInvoke("TimeCountDown");
        BigSaleTimeRemaining.gameObject.SetActiveRecursively(false);
    }
}
