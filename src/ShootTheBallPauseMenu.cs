/*
 * A pause page that opens the platform feature view and fills best, current and target scores from
 * ShootGameManager each time it is shown.
 */
using UnityEngine;

public class ShootTheBallPauseMenu : MenuPage {

	public UILabel Best;
	public UILabel Current;
	public UILabel Target;

	
	public override void Show()
	{
        base.Show();
        

		Platform.showFeatureView();
		Best.text =  ShootGameManager.instance.BestScore.ToString();
		Current.text = ShootGameManager.instance.Score.ToString();
		Target.text = ShootGameManager.TargetPoint.ToString();
	}


	

	public override void Hide()
	{
		Platform.hideFeatureView();
        base.Hide();
	}
}
