/// <summary>
/// Closes whichever popup PopUpWindow currently tracks when the reward is collected.
/// </summary>
public class AdsReward : MenuPage {


	public void Collect()
	{
		PopUpWindow.instance.ClosePopups();
	}
}
