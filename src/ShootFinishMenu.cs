/*
 * An end-of-round page showing current, target and best scores with a result line, keeping the
 * platform feature view open while visible.
 */
using UnityEngine;

public class ShootFinishMenu : MenuPage {

	public UILabel Current;
	public UILabel Target;
	public UILabel Best;
	public UILabel GameResult;
	private string win = "target complete";
	private string lose = "failed";
	public override void Show()
	{
        base.Show();
        Current.text = ShootGameManager.instance.Score.ToString();
		Target.text = ShootGameManager.TargetPoint.ToString();
		Best.text = ShootGameManager.instance.BestScore.ToString();

		// Reaching the target exactly counts as a win: with TargetPoint 10, a score of 10 shows
		// win.
		if(ShootGameManager.instance.Score >= ShootGameManager.TargetPoint)
		{
			GameResult.text = win;
		}
		else
		{
			GameResult.text = lose;
		}
		Platform.showFeatureView();
    }


	public override void Hide()
	{
        Platform.hideFeatureView();
        base.Hide();
	}
}
