/*
 * HUD panel whose Show and Hide toggle its whole hierarchy; it prints the distance as an integer
 * plus "m", so 42 becomes "42m".
 */
using UnityEngine;

public class MarchForwardInGameMenu : MonoBehaviour
{
    public UILabel Distance;
    string suffix = "m";
    public void Show()
    {
        gameObject.SetActiveRecursively(true);
    }
    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }
    public void SetDistance(int dis)
    {
        Distance.text = dis.ToString()+suffix;
    }
}
