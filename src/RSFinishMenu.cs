/*
 * Result page: Show activates it, writes the win or fail text and opens the platform feature view;
 * Hide closes that view first.
 */
using UnityEngine;

public class RSFinishMenu : MenuPage
{
    public UILabel Result;
    string win = "target complete";
    string lose = "failed";
    public void Show(bool ifwin)
    {
        gameObject.SetActiveRecursively(true);
        if (ifwin) Result.text = win;
        else Result.text = lose;
        Platform.showFeatureView();
    }
    public override void Hide()
    {
        Platform.hideFeatureView();
        base.Hide();
    }
}
