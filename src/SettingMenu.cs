/*
 * Settings page that loads toggles from PlayerData on Show and saves them on Hide. Hide also
 * cancels every notification, or reschedules them.
 */
using UnityEngine;
 
public class SettingMenu : MenuPage
{
	/// <summary>
	/// Cooldown in seconds, 8 × 3600 = 28800.
	/// </summary>
	private const long FreeDiamondCoolDown=8*3600;
		
	public UIToggle Sound;
	public UIToggle Music;
	public UIToggle Notification;

	public override void Show ()
	{
		base.Show ();
		Sound.value=PlayerData.SoundOn;
		Music.value=PlayerData.MusicOn;
		Notification.value=PlayerData.NotifyOn;
	}
	
	public override void Hide ()
	{
		// Skips saving and rescheduling when the page is already inactive.
		if(gameObject.active)
		{
			PlayerData.SetSound(Sound.value);
			PlayerData.SetMusic(Music.value);
			PlayerData.SetNotify(Notification.value);
			
			if(!PlayerData.NotifyOn)
			{	
				Platform.cancleAllNotification();
			}
			else if(PlayerData.NotifyOn)
			{
				Platform.setNotification((int)NotificationType.DailyReward,PlayerData.HasGetReward,0,"Rolling Ball",Platform.notification[0]);
				Platform.setNotification((int)NotificationType.HintLogin,false,259200000,"Rolling Ball",Platform.notification[1]);
				// The sale notification needs stock left and a nonnegative delay.
				if(!PlayerData.SaleSellOut && GenericFunction.GetSaleEndPushDelay()>=0){
					Platform.setNotification((int)NotificationType.SaleDeadLine,false,GenericFunction.GetSaleEndPushDelay(),"Rolling Ball",Platform.notification[2]);
				}
				if(Platform.IfOnline()){
					// Seconds until the cooldown ends: last at 1000 and now 10000 gives 1000 +
					// 28800 − 10000 = 19800. That becomes 19,800,000 below, and a past cooldown
					// gives a negative value that is skipped.
					long Delay=PlayerData.GetLastFreeBallTime()+FreeDiamondCoolDown-Platform.GetServerTime();
					if(Delay>=0){
						Platform.setNotification((int)NotificationType.FreeBall,false,Delay*1000,"Rolling Ball",Platform.notification[3]);
					}
				}
			}
		}
		base.Hide ();
	}
	public void CloseWindow()
	{
		MainMenuPageSwitch.instance.CloseSecondaryPages();
	}
	public void MusicSettingChanged()
	{
		// Acts only on a real change, so repeated events neither restart nor stop the music twice.
		if(Music.value==true&&PlayerData.MusicOn==false)
		{	
			PlayerData.SetMusic(true);
			AudioController.instance.play(AudioType.MainMenuBgm);
		}
		else if(Music.value==false&&PlayerData.MusicOn==true)
		{
			PlayerData.SetMusic(false);
			AudioController.instance.stop(AudioType.MainMenuBgm);
		}
	}
	
	public void SoundSettingChanged()
	{
		PlayerData.SetSound(Sound.value);
	}
	
}
