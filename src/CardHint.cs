/*
 * A popup page that shows the current free-play card count when it opens.
 */
using UnityEngine;

public class CardHint : MenuPage {
    public UILabel CardNum;
    public override void Show()
    {
        base.Show(); 
        CardNum.text = LevelGameManager.instance.FreePlayCard.ToString();
    }
}
