/*
 * Result page: Show opens the platform feature view, activates the page and fills the labels with
 * the stored best, the final distance (both truncated to integers) and the target. Hide closes the
 * feature view before hiding.
 */
using UnityEngine;

public class MarchForwardFinishMenu : MenuPage
{
    public UILabel FinalDistance,HistoryBest,TargetDistance,GameResult;
    private string Win="target complete";
    private string Lose="failed";
    public void Show(float FDistance)
    {
        Platform.showFeatureView();
        gameObject.SetActiveRecursively(true);
        HistoryBest.text = ((int)MarchForwardGameManager.instance.MFHistoryBest).ToString();
        FinalDistance.text = ((int)FDistance).ToString();
        TargetDistance.text = MarchForwardGameManager.TargetDistance.ToString();
        // Strictly greater, so a final distance equal to the target, e.g. 300 against 300, shows
        // the fail text.
        if(FDistance>MarchForwardGameManager.TargetDistance)
        {
            GameResult.text = Win;
        }
        else
        {
            GameResult.text = Lose;
        }
    }
    public override void Hide()
    {
        Platform.hideFeatureView();
        base.Hide();
    }
}
