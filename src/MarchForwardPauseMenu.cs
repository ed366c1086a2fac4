/*
 * Pause page: Show opens the platform feature view and fills the current distance and best as
 * truncated integers, plus the static target; Hide closes the view before the base hide.
 */
using UnityEngine;

public class MarchForwardPauseMenu : MenuPage
{
    public UILabel Current, Best, Target;
    public override void Show()
    {
        base.Show();
        Platform.showFeatureView();
        Current.text = ((int)MarchForwardGameManager.instance.GetDistance()).ToString();
        Target.text = MarchForwardGameManager.TargetDistance.ToString();
        Best.text = ((int)MarchForwardGameManager.instance.MFHistoryBest).ToString();
    }
    public override void Hide()
    {
        Platform.hideFeatureView();
        base.Hide();
    }
}
