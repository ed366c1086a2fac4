/*
 * Runs a timed ad page. Show turns on the back collider and the ads mask, then picks a random wait
 * of 5, 8, 12, 15 or 20 seconds. It schedules TimeUp after that wait and starts a repeating call
 * that updates the countdown label once a second. TimeUp stops the counter and calls ShowAdsReward
 * and then QuitAds on the page switcher. Hide cancels both scheduled calls, so closing the page
 * early never reaches TimeUp.
 */
using UnityEngine;

public class AdvertisementSystem : MenuPage 
{
    public static AdvertisementSystem instance;
	private int[] AdsTime = {5,8,12,15,20};
	public bool AdActive;
    public int BeforeCloseTime;
    private int SecondsLeft;
    public UILabel TimeCountDownLabel;
    public GameObject BackCollider;
	private float timer;
	private void Awake () {
	
		instance = this;

	}
	
	private void OnDestroy(){
		instance = null;
	}
	public override void Show()
	{
		base.Show();
        AdActive = true;
        BackCollider.active = true;
        BlackMask.instance.ShowAdsMask();
		BeforeCloseTime = AdsTime[Random.Range(0,AdsTime.Length)];
        // One above the wait because the first repeating tick fires at once: with a wait of 5 the
        // label reads 6, then 5, 4 and so on.
        SecondsLeft = BeforeCloseTime + 1;
        Invoke("TimeUp", BeforeCloseTime);
        InvokeRepeating("TimeCountDown", 0, 1);
    }
    private void TimeUp()
    {
        CancelInvoke("TimeCountDown");
        MainMenuPageSwitch.instance.ShowAdsReward();
        MainMenuPageSwitch.instance.QuitAds();
    }
    private void TimeCountDown()
    {
        TimeCountDownLabel.text = SecondsLeft.ToString();
        SecondsLeft--;
    }
	public void Pause()
	{
		// Invoke timers run on scaled time, so a zero time scale also holds the pending TimeUp
		// until TimeScaleResume restores it.
		Time.timeScale = 0;
		PopUpWindow.instance.PopQuitAd();
	}
	public void TimeScaleResume()
	{
		Time.timeScale = 1;
	}
	public override void Hide()
    {
        CancelInvoke("TimeCountDown");
        CancelInvoke("TimeUp");
        BackCollider.active = false;
        BlackMask.instance.HideAdsMask();
        AdActive = false;
		base.Hide();
	}
}
