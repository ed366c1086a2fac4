/*
 * A popup page whose Show does nothing beyond the base page behaviour.
 */
using UnityEngine;
public class MiniReward : MenuPage
{
    public override void Show()
    {
        base.Show();        
    }
}
