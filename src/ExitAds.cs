/// <summary>
/// Forwards the quit-ad choice to PopUpWindow: Confirm ends the ad, No resumes it.
/// </summary>
public class ExitAds : MenuPage {
	
	public void Confirm()
	{
		PopUpWindow.instance.ConfirmQuitAds();
	}
	public void No()
	{
		PopUpWindow.instance.ContinueAds();
	}
}
