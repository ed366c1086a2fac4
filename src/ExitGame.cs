/*
 * Exit-confirmation popup that picks one of two layouts depending on whether a small full-screen
 * ad shows with it. Show records the editor positions once, then places the widgets. Yes schedules
 * a notification, logs an early first-session exit, and quits. No closes the popup after a short
 * delay.
 */
using UnityEngine;

public class ExitGame : MenuPage {
	public UIButton YesButton;
	public UIButton NoButton;
	public UIButton MoreGamesButton;
	public UILabel Title;

	private Vector3 YesInitialPos=Vector3.zero;
	private Vector3 NoInitialPos=Vector3.zero;
	private Vector3 MoreInitialPos=Vector3.zero;
	private Vector3 TitleInitialPos=Vector3.zero;

	/// <summary>
	/// Guards the one-time capture, so later layout moves are never recorded as the initial
	/// positions.
	/// </summary>
	private bool PosGet=false;
	
	public override void Show ()
	{
		base.Show ();
		if(!PosGet)
		{
			YesInitialPos=YesButton.transform.localPosition;
			NoInitialPos=NoButton.transform.localPosition;
			MoreInitialPos=MoreGamesButton.transform.localPosition;
			TitleInitialPos=Title.transform.localPosition;
			PosGet=true;
		}

		if(Platform.willShowFullScreenSmall())
		{
			SetHaveAdsPos();
			Platform.showFullScreenSmallExit();
		}
		else
		{
			SetNoAdPos();
		}

		// The feature view stays hidden while the popup is open; DelayedClose shows it again.
		Platform.hideFeatureView();
	}

	public void Yes()
	{
		
		if(PlayerData.NotifyOn)
		{
			Platform.setNotification((int)NotificationType.HintLogin,false,259200000,"Rolling Ball",Platform.notification[1]);
		}
		
		if(PlayerData.GetFirstIn())
		{
			// Minutes since startup, counted from one: 150 seconds gives 2, then 3. Only exits in
			// minutes 1 to 4 are reported, and only on the first run.
			int mint=(int)(Time.realtimeSinceStartup/60f);
			mint++;
			
			if (mint<=4) 
				Platform.flurryEvent_ExitInMinute(mint);
			PlayerData.SetFirstIn(false);
		}
		
		Application.Quit();
	}

	public void No()
	{
		// Closes 0.2 seconds later through DelayedClose rather than at once.
		Invoke("DelayedClose",0.2f);
	}

	public void MoreGames()
	{
		MainMenuPageSwitch.instance.te.MoreGames();
	}
	private void DelayedClose()
	{
		if(Platform.isFullScreenSmallShowing())
			Platform.hideFullScreenSmall();
	
		Platform.showFeatureView();
		PopUpWindow.instance.CloseExitGame();
	}

	public void FullScreenSmallClosed()
	{
		SetNoAdPos();
	}
	
	/// <summary>
	/// Keeps x and z, sets the buttons to y −50 and the title to y 50. It does nothing while the
	/// Yes button is inactive.
	/// </summary>
	void SetNoAdPos()
	{
		if (YesButton.gameObject.active) {
			YesButton.transform.localPosition=new Vector3(YesInitialPos.x,-50,YesInitialPos.z);
			NoButton.transform.localPosition=new Vector3(NoInitialPos.x,-50,NoInitialPos.z);
			MoreGamesButton.transform.localPosition=new Vector3(MoreInitialPos.x,-50,MoreInitialPos.z);
			Title.transform.localPosition=new Vector3(TitleInitialPos.x,50,TitleInitialPos.z);
		}
	}
	
	/// <summary>
	/// Puts back the positions captured on the first Show.
	/// </summary>
	void SetHaveAdsPos()
	{
		if (YesButton.gameObject.active) {
			YesButton.transform.localPosition=YesInitialPos;
			NoButton.transform.localPosition=NoInitialPos;
			MoreGamesButton.transform.localPosition=MoreInitialPos;
			Title.transform.localPosition=TitleInitialPos;
		}
	}
}
