/*
 * Keeps a static handle to three mask sprites, for secondary pages, pop-ups and ads, and shows or
 * hides each one by turning its GameObject on or off. instance is set in Awake and cleared in
 * OnDestroy, so it is null outside that lifetime.
 */
using UnityEngine;

public class BlackMask : MonoBehaviour 
{
	public static BlackMask instance;

    public UISprite SecondaryMask;
    public UISprite PopUpMask;
    public UISprite AdsMask;
	private void Awake()
	{
		instance = this;
	}
	private void OnDestroy()
	{
		instance = null;
	}

    public void ShowSecondaryMask()
    {
        SecondaryMask.gameObject.active = true;
    }
    public void HideSecondaryMask()
    {
        SecondaryMask.gameObject.active = false;
    }
    public void ShowPopUpMask()
    {
        PopUpMask.gameObject.active = true;
    }
    public void HidePopUpMask()
    {
        PopUpMask.gameObject.active = false;
    }
    public void ShowAdsMask()
    {
        AdsMask.gameObject.active = true;
    }
    public void HideAdsMask()
    {
        AdsMask.gameObject.active = false;
    }
}
