/*
 * A pause page that opens the platform feature view after showing and closes it before hiding.
 */
using UnityEngine;

public class RollingSkyPauseMenu : MenuPage
{
   
    public override void Show()
    {
        base.Show();
        Platform.showFeatureView();
    }

    public override void Hide()
    {
        Platform.hideFeatureView();
        base.Hide();
    }
}
