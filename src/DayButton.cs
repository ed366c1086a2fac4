/*
 * Sets how one day in the bonus list looks, using the button's "Label" child, a "Back" sprite and
 * a "New" marker. Initial shows "day" plus the index on the smaller dark background. SetActive
 * enables the button, shows "get" and the marker, and uses the larger bright background.
 * SetComplete changes only the label text and scale. Pressed goes back to the dark look and shows
 * "complete". OnDisable enables the button again, and DailyMenu.Initialize disables it on the next
 * Show.
 */
using UnityEngine;

public class DayButton : MonoBehaviour
{
    public UIButton btn;
    private string DayPrefix = "day";
    private string BrightBack = "meiRiDengLu_XiaoBeiJing_02";
    private string DarkBack = "meiRiDengLu_XiaoBeiJing_01";
    private string Get = "get";
    private string complete = "complete";
    /// <summary>
    /// Background sizes are cast to int when applied: dark 315 by 60, bright 332 by 75.
    /// </summary>
    public static Vector2 DarkBGDimension = new Vector2(315,60);
    public static Vector2 BrightBGDimension = new Vector2(332, 75);
    private Vector3 OriginalScale = new Vector3(0.5f, 0.5f, 1f);
    /// <summary>
    /// Narrows the label only horizontally, 0.3 instead of 0.5, and is used with the "complete"
    /// text.
    /// </summary>
    private Vector3 SmallScale = new Vector3(0.3f, 0.5f, 1f);
    public void Initial(int index)
    {
        btn.isEnabled = false;
        btn.transform.FindChild("Label").GetComponent<UILabel>().text = DayPrefix + index.ToString();
        btn.transform.FindChild("Label").localScale = OriginalScale;
        UISprite backSprite = transform.FindChild("Back").GetComponent<UISprite>();
        backSprite.spriteName = DarkBack;
        backSprite.width = (int)DarkBGDimension.x;
        backSprite.height = (int)DarkBGDimension.y;
        transform.FindChild("New").gameObject.active = false;

    }
    public void Pressed()
    {
        btn.isEnabled = false;
        transform.FindChild("New").gameObject.active = false;
        btn.transform.FindChild("Label").GetComponent<UILabel>().text = complete;
        btn.transform.FindChild("Label").localScale = SmallScale;
        UISprite backSprite = transform.FindChild("Back").GetComponent<UISprite>();
        backSprite.spriteName = DarkBack;
        backSprite.width = (int)DarkBGDimension.x;
        backSprite.height = (int)DarkBGDimension.y;
        transform.FindChild("New").gameObject.active = false;
    }
    public void SetActive()
    {
        btn.isEnabled = true;
        transform.FindChild("New").gameObject.active = true;
        btn.transform.FindChild("Label").GetComponent<UILabel>().text = Get;	
        UISprite backSprite = transform.FindChild("Back").GetComponent<UISprite>();
        backSprite.spriteName = BrightBack;
        backSprite.width = (int)BrightBGDimension.x;
        backSprite.height = (int)BrightBGDimension.y;
    }
    /// <summary>
    /// Leaves the enabled state, background and marker as they are; Initialize has already disabled
    /// the button before calling this.
    /// </summary>
    public void SetComplete()
    {
        btn.transform.FindChild("Label").GetComponent<UILabel>().text = complete;
        btn.transform.FindChild("Label").localScale = SmallScale;
    }
    private void OnDisable()
    {
        btn.isEnabled = true;
    }
}
