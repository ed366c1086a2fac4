/*
 * HUD panel whose Show and Hide toggle its whole hierarchy.
 */
using UnityEngine;

public class RSInGameMenu : MonoBehaviour
{
    public void Show()
    {
        gameObject.SetActiveRecursively(true);
    }
    public void Hide()
    {
        gameObject.SetActiveRecursively(false);
    }
}
